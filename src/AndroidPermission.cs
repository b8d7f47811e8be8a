using UnityEngine.Android;
using UnityEngine;
using UnityEngine.UI;

public class AndroidPermission : MonoBehaviour
{
    GameObject dialog = null;

    void Start()
    {
        // Asks only when the microphone permission is missing, so users who already granted it see
        // no prompt.
        if (!Permission.HasUserAuthorizedPermission(Permission.Microphone))
        {
            // The user does not have the permission. Send a request to Android.
            Permission.RequestUserPermission(Permission.Microphone);
            
        }
        
    }
    
}
