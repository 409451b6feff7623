/*
 * Counts the objects carrying ObjectTag at start, then destroys each one this body collides with
 * while counting it. Once the count reaches the total, the interface switches to the win mode.
 */
using UnityEngine;

public class Collectioner : MonoBehaviour
{
	public GameObject Explosion;
	public string ObjectTag;
	public bool ShowInfo;
	public int TotalCount;
	public int CurrentCount;

	private void Start()
	{
		TotalCount = GameObject.FindGameObjectsWithTag(ObjectTag).Length;
	}
	
	private void Update()
	{
		if(ShowInfo) UserInterface.Instance.LeftUpText = CurrentCount+"/"+TotalCount;
		// Checking Mode first means Win is assigned only once.
		if(CurrentCount >= TotalCount && UserInterface.Instance.Mode != InterfaceMode.Win) UserInterface.Instance.Mode = InterfaceMode.Win;
	}

	private void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == ObjectTag)
		{
			if(Explosion != null) Instantiate(Explosion, other.transform.position, other.transform.rotation);
			CurrentCount++;
			Destroy(other.gameObject);
		}
	}

}
