using UnityEngine;

namespace TalroDor.MathZoo
{
    public class ButtonLeaderboard : MonoBehaviour
    {
        public void OnClicked()
        {
            // Delegates to OnClickedOpenLeaderboard, which only logs a warning on every platform.
            OnClickedOpenLeaderboard();
        }

        #region Functions for other games
        /// <summary>
        /// Native Leaderboard is not available for Editor nor WebGl...
        /// </summary>
        public void OnClickedOpenLeaderboard()
        {
            Debug.LogWarning("OnClickedOpenLeaderboard : works only on mobile (iOS & Android), with Very Simple Leaderboard : http://u3d.as/qxf");
        }
        #endregion
    }
}
