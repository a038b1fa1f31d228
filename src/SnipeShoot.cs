/*
 * Draws a pulsing, scrolling beam every frame from 1.5 units above this object to the point
 * reported by the PreFrameRaycast component, or 500 units forward when nothing is hit. Start
 * clones the object tagged FshootPoint, parents the clone under the object tagged shootPointers
 * and hides it, along with the beam and the optional pointer. On a hit, both the pointer and the
 * clone are shown at the hit point, and the beam material's tiling is scaled to the beam's length.
 */
using UnityEngine;

public class SnipeShoot : MonoBehaviour {

	public float m_maxAttack = 10f;
	public float m_minAttack = 1f;
	
	public bool m_isShooting;
    public float flashIntensity = 3f;
    public float fadeSpeed = 10f;

    public float scrollSpeed = 0.5f;
    public float noiseSize = 1f;
    public float pulseSpeed = 1.5f;
    public float maxWidth = 0.5f;
    public float minWidth = 0.5f;
    /// <summary>
    /// Sign of the texture scroll direction; it stays 1 in this class.
    /// </summary>
    private float aniDir = 1;
    private Light m_laserShotLight;
	
	private Transform m_selfTransform;
	
	private LineRenderer lRenderer;
    public GameObject pointer;
	private	PreFrameRaycast raycast;
    private GameObject _shootPoint;
    private GameObject fShootPoint;
    void Start ()
    {
		m_selfTransform = transform;

        _shootPoint = GameObject.FindGameObjectWithTag("shootPointers");
        fShootPoint = GameObject.FindGameObjectWithTag("FshootPoint");
        // The clone marks hit points and stays hidden until the first hit.
        shootPoint = Instantiate(fShootPoint, transform.position, transform.rotation) as GameObject;
        shootPoint.transform.parent = _shootPoint.transform;
        shootPoint.renderer.enabled = false;
        lRenderer = GetComponentInChildren<LineRenderer>();

        raycast = GetComponent(typeof(PreFrameRaycast)) as PreFrameRaycast;

        // The beam is only hidden until the first Update, because ShootEffect enables it again
        // every frame.
        lRenderer.enabled = false;
		if(pointer)
		{
			pointer.renderer.enabled = false;
		}
	}

    GameObject shootPoint;

	void Update()
	{
		Shoot();	
	}
	
	void Shoot ()
    {
		ShootEffect();
	}
	
	void ShootEffect()
	{
        lRenderer.enabled = true;
        
        // The main texture offset builds up by frame time while the noise offset is set from
        // -Time.time, so the two layers scroll in opposite directions.
        renderer.material.mainTextureOffset += new Vector2(Time.deltaTime * aniDir * scrollSpeed, 0);
        renderer.material.SetTextureOffset("_NoiseTex", new Vector2(-Time.time * aniDir * scrollSpeed, 0));
        
        // PingPong runs 0 to 1 and back over 2/pulseSpeed seconds; with both limits at 0.5, a
        // value of 0.2 gives max(0.5, 0.2) × 0.5 = 0.25 and 0.9 gives 0.45.
        float width = Mathf.PingPong(Time.time * pulseSpeed, 1);
        width = Mathf.Max(minWidth, width) * maxWidth;
        lRenderer.SetWidth(width, width);
        
        // set the renderers origin and calculate the endpoint
        lRenderer.SetPosition(0, m_selfTransform.position + Vector3.up * 1.5f);
        // Without a raycast component only the beam's start is updated, so its end stays where it
        // was last set.
        if (raycast == null)
        {
            Debug.Log("raycast is null");
            return;
        }
        RaycastHit hit = raycast.GetHitInfo();
        if (hit.transform != null)
        {
            // scale the texture scrolling to fit 0.1 uv for every world distance unit and the noise to 1:1
            lRenderer.SetPosition(1, hit.point);
            renderer.material.mainTextureScale = new Vector2(0.1f * hit.distance, renderer.material.mainTextureScale.y);
            renderer.material.SetTextureScale("_NoiseTex", new Vector2(0.1f * hit.distance * noiseSize, noiseSize));
            Debug.Log("lRenderer: " + hit.point);
            if (pointer)
            {
                pointer.renderer.enabled = true;
                pointer.transform.position = hit.point;
                // The marker faces along the surface normal, then its pitch is forced to 90
                // degrees while the yaw and roll are kept.
                pointer.transform.rotation = Quaternion.LookRotation(hit.normal, m_selfTransform.up);
                pointer.transform.eulerAngles = new Vector3(90, pointer.transform.eulerAngles.y, pointer.transform.eulerAngles.z);
            }
            if (shootPoint)
            {
                shootPoint.renderer.enabled = true;
                shootPoint.transform.position = hit.point;
                shootPoint.transform.rotation = Quaternion.LookRotation(hit.normal, m_selfTransform.up);
                shootPoint.transform.eulerAngles = new Vector3(90, shootPoint.transform.eulerAngles.y, shootPoint.transform.eulerAngles.z);
            }
        }
        else
        {
            if (pointer)
            {
                pointer.renderer.enabled = false;
            }
            if (shootPoint)
            {
                shootPoint.renderer.enabled = false;
            }
            float lineDis = 500.0f;
            // With no hit, the end point is 500 units along forward from the beam's start.
            Vector3 lineEnd = m_selfTransform.position + Vector3.up * 1.5f + m_selfTransform.forward * lineDis;
            lRenderer.SetPosition(1, lineEnd);
            Debug.Log("lRenderer 2: " + lineEnd);
            // scale the texture scrolling to fit 0.1 uv for every world distance unit and the noise to 1:1
            renderer.material.mainTextureScale = new Vector2(0.1f * lineDis, renderer.material.mainTextureScale.y);
            renderer.material.SetTextureScale("_NoiseTex", new Vector2(0.1f * lineDis * noiseSize, noiseSize));
        }
    }
}
