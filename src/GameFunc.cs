/*
 * Shared helpers reached through a lazily found scene instance: Euclidean distance in 3D or 2D,
 * in-place sorting of raycast hits by distance, and null-tolerant activation.
 */
using UnityEngine;

public class GameFunc : MonoBehaviour {
	// Unique 
	private static GameFunc _instance;
	public static GameFunc getInstance{
		get{
			if(_instance==null){
				
				// Searches the scene only while the cache is empty; if none exists it logs an
				// error and returns null.
				_instance=FindObjectOfType(typeof(GameFunc))as GameFunc;
				if(_instance==null)
				{
					Debug.LogError("There needs to be one active GameFunc script on a GameObject in your scene.");
				}
			}
			return _instance;
		}
	}
	

	//计算两点间距离
	public float GameDistance(Vector3 startPoint,Vector3 endPoint){
		return Mathf.Sqrt((startPoint.x-endPoint.x)*(startPoint.x-endPoint.x)
		                  +(startPoint.y-endPoint.y)*(startPoint.y-endPoint.y)
		                  +(startPoint.z-endPoint.z)*(startPoint.z-endPoint.z));
	}
	public float GameDistance(Vector2 startPoint,Vector2 endPoint){
		return Mathf.Sqrt((startPoint.x-endPoint.x)*(startPoint.x-endPoint.x)
		                  +(startPoint.y-endPoint.y)*(startPoint.y-endPoint.y));
	}
	public void RaySort(RaycastHit[] info){
		int size = info.Length;
		object[] distances = new object[size];
		int i = 0;
		foreach (RaycastHit hit in info) {
			distances[i++] = hit.distance;
		}
		// Boxed distances serve as sort keys; info is reordered in place to match, nearest hit
		// first.
		System.Array.Sort(distances,info);
	}

	public void ObjSetActive(GameObject obj,bool isActive){
		if (obj != null) {
			obj.SetActive(isActive);
		}
	}
}
