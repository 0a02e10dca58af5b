/*
 * Moves the object back and forth between two waypoints at one unit per second. It flips
 * vertically at each end and enables its Animator only on the leg toward pos1.
 */
using UnityEngine;

public class SpiderMove : MonoBehaviour
{
	public Transform pos1;
	public Transform pos2;
	private Transform pos;
	private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
	   // Detaching the waypoints keeps them fixed in the world; as children they would move along
	   // with the spider.
	   pos1.parent = null;
	   pos2.parent = null;
	   pos = pos1;
	   anim = GetComponent<Animator>();

	}

    // Update is called once per frame
    void Update()
    {
		transform.position = Vector3.MoveTowards(transform.position, pos.position, Time.deltaTime);
		if (transform.position == pos1.position)//如果自己的位置到达了posA
		{
			pos = pos2;
			flip();
			anim.enabled = false;
		}
		if (transform.position == pos2.position)
		{
			pos = pos1;
			flip();
			anim.enabled = true;
		}
	}
	private void flip()
	{
		transform.localScale = new Vector3(transform.localScale.x, -transform.localScale.y,transform.localScale.z);
	}
}
