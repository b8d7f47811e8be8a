using LitJson;
#if UNITY_EDITOR
using UnityEditor;
#endif
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System;
using System.Text.RegularExpressions;
using Mirror;

public class PlayerData
{
    public int score;
    public string playerID = "";
}

public class LeaderBoardManager : NetworkBehaviour
{
    private int scoreRank = -1;
    private int totalPeople = -1;

    public Text rankText;
    public Text rankText2;

    static string filePath = "";
    static string deviceID = "";

    private List<PlayerData> scores = new List<PlayerData>();

    private void Awake()
    {
        filePath = Application.persistentDataPath + "//playerData.txt";
        deviceID = SystemInfo.deviceUniqueIdentifier;
    }

    // Start is called before the first frame update
    void Start()
    {
        if(netIdentity != null)
        {
            if (isServer)
            {
                LoadFile();
            }
        }

       
    }

    public override void OnStartClient()
    {
        base.OnStartClient();
        RefreshRank();
    }

    // Update is called once per frame
    void Update()
    {
        if (netIdentity != null)
        {
            if (isClient)
            {
                if (scoreRank == -1)
                {

                    RefreshRank();
                }
            }
        }
        if (scoreRank != -1)
        {
            rankText.text = "全球排名：" + scoreRank.ToString() + "/" + totalPeople.ToString();
            rankText2.text = scoreRank.ToString() + "/" + totalPeople.ToString();
        }
        else
        {
            rankText.text = "全球排名：获取中";
            rankText2.text = "获取中";
        }
    }

    public void UploadScore(int score)
    {
        if (netIdentity != null)
        {
            CmdUploadScore(deviceID, score);
        }
    }

    [Command(requiresAuthority = false)]
    public void CmdUploadScore(string playerID, int score, NetworkConnectionToClient sender = null)
    {
        PlayerData playerData = null;

        bool hasPlayerData = false;
        int pIndex = -1;
        foreach (var player in scores)
        {
            if (player.playerID.CompareTo(playerID) == 0)
            {
                hasPlayerData = true;
               
                if(score > player.score)
                {
                    player.score = score;
                }
                playerData = player;
            }
        }

        if (!hasPlayerData)
        {
            PlayerData newPlayer = new PlayerData();
            newPlayer.playerID = playerID;
            newPlayer.score = score;
            scores.Add(newPlayer);
            playerData = newPlayer;
        }


        for (int i = 0; i < scores.Count - 1; i++)
        {
            for (int j = i + 1; j < scores.Count; j++)   // j=i+1：和后面的数比
            {
                if (scores[i].score < scores[j].score)   // 比较两个数
                {

                    var data = scores[i];
                    scores[i] = scores[j];
                    scores[j] = data;
                }
            }
        }

        pIndex = scores.IndexOf(playerData);
        RpcRefreshRank(playerID, pIndex + 1, scores.Count);
        SaveFile();
    }

    

    private void LoadFile()
    {
        string jsonData = FileManager.LoadFile(filePath);      ///获得数据

        if(jsonData != null )
        {
            if(jsonData.CompareTo("") != 0)
            {
                JsonData data = JsonMapper.ToObject(jsonData); 
                scores.Clear();
                if (data != null)///依次读取
                {
                    foreach (JsonData temp in data)
                    {
                        PlayerData playerData = new PlayerData();
                        playerData.playerID = temp["playerID"].ToString();
                        playerData.score = (int)temp["score"];
                        scores.Add(playerData);
                    }
                }
            }
           
        }
    }

    /// <summary>
    /// 保存数据到本地，Litjson不能直接写入，要先根据数据生成jsonstring,
    /// 然后转为字符串，再写入本地文件。
    /// </summary>
    private void SaveFile()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.PrettyPrint = true;      

        try //生成Json数据
        {
            writer.WriteArrayStart();
            foreach (var playerData in scores)
            {
                writer.WriteObjectStart();
                writer.WritePropertyName("playerID");
                writer.Write(playerData.playerID);
                writer.WritePropertyName("score");
                writer.Write(playerData.score);
                writer.WriteObjectEnd();
            }
            writer.WriteArrayEnd();
        }
        catch(Exception e)
        {
            Debug.LogError("文件读写错误");
            Debug.LogError(e.Message);
            return;
        }

        FileManager.SaveFile(filePath, Regex.Unescape(sb.ToString()));

    }

    [ClientRpc]
    public void RpcRefreshRank(string playerID, int rank, int total)
    {

        Debug.Log("回调" + playerID);
        if (playerID.CompareTo(deviceID) == 0)
        {
            Debug.Log("回调" + rank.ToString());
            scoreRank = rank;
            totalPeople = total;
        }
    }

    [Command(requiresAuthority = false)]
    public void CmdRefreshRank(string playerID)
    {
        PlayerData playerData = null;
        bool hasPlayerData = false;
        int pIndex = -1;
        foreach(var player in scores)
        {
            if(player.playerID.CompareTo(playerID) == 0)
            {
                hasPlayerData = true;
                playerData = player;
            }
        }

        if(hasPlayerData)
        {
            pIndex = scores.IndexOf(playerData);
        }
        else
        {
            PlayerData newPlayer = new PlayerData();
            newPlayer.playerID = playerID;
            newPlayer.score = 0;
            scores.Add(newPlayer);
            pIndex = scores.Count - 1;
            SaveFile();
        }

        RpcRefreshRank(playerID, pIndex + 1, scores.Count);
    }

    /// <summary>
    /// 更新本地排名
    /// </summary>
    public void RefreshRank()
    {

        CmdRefreshRank(deviceID);
    }

    public int GetRank()
    {
        return scoreRank;
    }

    public int GetTotal()
    {
        return totalPeople;
    }
}
