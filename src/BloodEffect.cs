using UnityEngine;

/// <summary>
/// Stops emitting blood after _nMaxIndex unpaused frames; this counts frames, so the time depends
/// on frame rate.
/// </summary>
public class BloodEffect : MonoBehaviour {
    public int _nMaxIndex = 0;
    private bool _isMax = true;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        if(_isMax && GameControl.getInstance.GameStatus != GameControl.enGameStatus.pause) {
            if(_nMaxIndex > 0) {
                _nMaxIndex--;
            } else {
                _isMax = false;
                particleEmitter.emit = false;
            }
        }
    }
}
