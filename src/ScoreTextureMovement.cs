/*
 * Animates a floating score effect: after a 0.2 s pause it grows from zero to its authored scale,
 * then drifts upward while fading, and destroys itself once its y position passes 1.2.
 */
using UnityEngine;

public class ScoreTextureMovement : MonoBehaviour {
    public float _speed;
    public float _scaleSpeed;
    private Transform myTransform;
    public AudioClip _onLoadClip = null;
    private Vector3 _targetScale;
    private float alpha;
    private float _mStartTime = 0;

    void Start() {
        if (_onLoadClip != null)
        {
            AudioSource.PlayClipAtPoint(_onLoadClip,Vector3.zero);
        }
        myTransform = transform;
        _targetScale = myTransform.localScale;
        myTransform.localScale = Vector3.zero;
        alpha = GetComponent<GUITexture>().color.a;
        _mStartTime = Time.time;
    }

    // Update is called once per frame
    void Update() {

        if(Time.time - _mStartTime >= 0.2)
        {
            // MoveTowards never overshoots, so the scale lands exactly on the target, which the
            // equality test below depends on.
            myTransform.localScale = Vector3.MoveTowards(myTransform.localScale, _targetScale, _scaleSpeed * Time.deltaTime);
            if (myTransform.localScale == _targetScale)
            {
                myTransform.Translate(Vector3.up * _speed * Time.deltaTime);
                // Fades by a fixed 0.015 per frame, so an alpha of 1 reaches zero after about 67
                // frames.
                alpha -= 0.015f;
                GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, alpha);
            }
        }        
        if (myTransform.position.y > 1.2f)
            Destroy(gameObject);        
    }
}
