using UnityEngine;

public class currentScript : MonoBehaviour {
	/// <summary>
	/// Read by lightScript as the float force, applied along this object's rotated up.
	/// </summary>
	public float m_Strength = 10;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
