using UnityEngine;
using Plugins.AntiAddictionUIKit;

public class TapTapManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Tells the anti-addiction kit that the session ended when the app quits.
    /// </summary>
    private void OnApplicationQuit()
    {
        AntiAddictionUIKit.LeaveGame();
    }
}
