using UnityEngine;

public class AttrNotEnoughItems : MonoBehaviour
{  
		/// <summary>
		/// Row slots that AttrNotEnoughManage.showMessage fills in order from index 0.
		/// </summary>
		public AttrNotEnoughItem[] m_items;

		// Use this for initialization
		void Start ()
		{
		}
}
