/*
 * Click handler that opens a fixed URL through Application.OpenURL.
 */
using UnityEngine;
using TalroDor.MathZoo;

namespace TalroDor.MathZoo
{
	public class OpenMoreGames : MonoBehaviour {
		public void OnClicked(){
			Application.OpenURL ("http://u3d.as/9cs");
		}
	}
}
