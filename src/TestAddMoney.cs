/*
 * Click handler that calls PlayerData.TestAddMoney.
 */
using UnityEngine;

public class TestAddMoney : MonoBehaviour {
	void Start () 
	{
	
	}
	
	public void click()
	{
		PlayerData.Instance.TestAddMoney();
	}
}
