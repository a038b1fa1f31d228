/*
 * Component holding only a public m_money string, null by default.
 */
using UnityEngine;

public class MoneyNumber : MonoBehaviour {
	
	public string m_money = null;
}
