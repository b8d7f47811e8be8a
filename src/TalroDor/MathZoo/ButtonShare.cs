/*
 * Share button that only writes warnings to the log, each pointing to an external share asset.
 */
using UnityEngine;
using TalroDor.MathZoo;

namespace TalroDor.MathZoo
{
    public class ButtonShare : MonoBehaviour
    {
        /// <summary>
        /// Link to http://u3d.as/YDv to have advance features.
        /// </summary>
        public RectTransform buttonVerySimpleShare;
        public string VerySimpleAdsURL = "http://u3d.as/oWD";

        public void OnClicked()
        {

            // Each click logs three warnings carrying the same URL; no screenshot is taken.
            Debug.LogWarning("To take and share screenshots, you need Very Simple Share: " + VerySimpleAdsURL);


            Debug.LogWarning("Very Simple Share: " + VerySimpleAdsURL);


            Debug.LogWarning("Very Simple Share is ready to use in the game template: " + VerySimpleAdsURL);

        }
    }
}
