// Stand-in for Mirror networking, which needs the real engine. There is no transport: Commands and ClientRpcs
// are plain calls inside this one process, and a client, having no server to reach, hosts one (Mirror's host mode).
using System;
using UnityEngine;

namespace Mirror
{
    public class CommandAttribute : Attribute
    {
        public bool requiresAuthority = true;
    }

    public class ClientRpcAttribute : Attribute
    {
    }

    public class NetworkConnectionToClient
    {
    }

    public class NetworkIdentity : MonoBehaviour
    {
    }

    public class NetworkManager : MonoBehaviour
    {
        internal bool server, client;

        public void StartServer()
        {
            server = true;
        }

        public void StartClient()
        {
            server = client = true;
            foreach (var behaviour in FindObjectsOfType<NetworkBehaviour>()) behaviour.StartClientOnce();
        }
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        bool clientStarted;

        public NetworkIdentity netIdentity => GetComponent<NetworkIdentity>();
        public bool isServer => netIdentity != null && FindObjectOfType<NetworkManager>()?.server == true;
        public bool isClient => netIdentity != null && FindObjectOfType<NetworkManager>()?.client == true;

        public virtual void OnStartClient()
        {
        }

        // A client spawns a scene object only once the server holds it: after its Start.
        internal override void AfterStart() => StartClientOnce();

        internal void StartClientOnce()
        {
            if (started && isClient && !clientStarted)
            {
                clientStarted = true;
                OnStartClient();
            }
        }
    }
}
