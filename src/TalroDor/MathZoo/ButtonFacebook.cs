/*
 * Opens the studio page, trying the app protocol link before the web address.
 */
using UnityEngine;
using TalroDor.MathZoo;

namespace TalroDor.MathZoo
{
    public class ButtonFacebook : MonoBehaviour
    {
        public void OnClicked()
        {
            string fbPid = "YOUR_FACEBOOK_PAGE_ID";
            string fbUrl = "https://www.facebook.com/example-studio";
            string fbProtocolUrl = "fb://profile/" + fbPid;
            float t = Time.timeSinceLevelLoad;
            Application.OpenURL(fbProtocolUrl);
            // Falls back to the web link when the level clock moved at most one second across the
            // first open call.
            if (Time.timeSinceLevelLoad - t <= 1.0f)
            {
                Application.OpenURL(fbUrl);
            }
        }


    }
}
