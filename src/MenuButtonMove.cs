using TalroDor.MathZoo;
using DG.Tweening;
using UnityEngine;

public class MenuButtonMove : MonoBehaviour
{
    Vector2 initialPos;
    // Start is called before the first frame update
    void Start()
    {
        initialPos = transform.localPosition;
        DOMove();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void DOMove()
    {
        // Offsets are added to initialPos, so the button wobbles around where it started; each
        // finished tween starts the next.
        GetComponent<RectTransform>().DOLocalMove(new Vector2(Util.RandomRange(-5f, 5f), Util.RandomRange(-5f, 5f)) + initialPos, Util.RandomRange(0.3f, 1f), false)
            .SetEase(Ease.InOutSine)
            .OnComplete(() =>
            {
                DOMove();
            });
    }
}
