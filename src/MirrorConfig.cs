using Mirror;
using UnityEngine;

public class MirrorConfig : MonoBehaviour
{
    public bool isServer;
    // Start is called before the first frame update
    void Start()
    {
        // The inspector flag picks the role; needs a NetworkManager on this GameObject.
        if (isServer)
        {
            GetComponent<NetworkManager>().StartServer();
        }
        else
        {
            GetComponent<NetworkManager>().StartClient();
        }

    }
}
