/*
 * Shows and hides every MeshRenderer under this object on a repeating frame count, playing the
 * AudioSource at a random volume on the first reveal. Update counts frames, not seconds, and
 * compares the counter with four thresholds in order. The counter resets only at m_VisitTime_2, so
 * with 30, 40, 50 and 60 the meshes are visible on frames 30 to 39 and 50 to 59 of each 60-frame
 * cycle.
 */
using UnityEngine;

public class GroundAnima : MonoBehaviour 
{  
	//
	//控制方向的参数
	//
	public int m_WaitTime_1;
	public int m_VisitTime_1;
	public int m_WaitTime_2;
	public int m_VisitTime_2;

	private int m_RoundNum;
	private MeshRenderer[] m_selfMeshArray;
	private AudioSource m_LeiAudio;

	void Start () 
	{
		// Passing true also collects renderers on inactive children, so they too start hidden.
		m_selfMeshArray=GetComponentsInChildren<MeshRenderer>(true);

		foreach(MeshRenderer mesh in m_selfMeshArray)
		{
			mesh.enabled=false;
		}

		m_LeiAudio=GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		m_RoundNum=m_RoundNum+1;

		// The branches are chained with else, so if two thresholds are equal only the earlier one
		// acts on that frame.
		if(m_RoundNum==m_WaitTime_1)
		{
			foreach(MeshRenderer mesh in m_selfMeshArray)
			{
				mesh.enabled=true;
			}
			// Random.Range with floats picks a volume between 0.5 and 0.7 for each first reveal.
			m_LeiAudio.volume=Random.Range(0.5f,0.7f);
			m_LeiAudio.Play();
		}
		else if(m_RoundNum==m_VisitTime_1)
		{
			foreach(MeshRenderer mesh in m_selfMeshArray)
			{
				mesh.enabled=false;
			}
		}
		else if(m_RoundNum==m_WaitTime_2)
		{
			foreach(MeshRenderer mesh in m_selfMeshArray)
			{
				mesh.enabled=true;
			}
		}
		else if(m_RoundNum==m_VisitTime_2)
		{
			foreach(MeshRenderer mesh in m_selfMeshArray)
			{
				mesh.enabled=false;
			}
			// Without this reset the counter would pass every threshold and the cycle would run
			// only once.
			m_RoundNum=0;
		}
	}
}
