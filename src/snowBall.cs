using UnityEngine;

/// <summary>
/// Horizontal projectile; starts disabled and is switched on from elsewhere through the static SB
/// reference.
/// </summary>
public class snowBall : MonoBehaviour
{
	public static snowBall SB;

	public float index;//速度变量



	//索取代码
	private void Awake()
	{
		// Only the latest snowball to wake is reachable through SB.
		SB = this;
	}

	// Start is called before the first frame update
	void Start()
    {
		this.gameObject.GetComponent<snowBall>().enabled = false;
		this.gameObject.GetComponent<CircleCollider2D>().enabled = false;
	}

    // Update is called once per frame
    void Update()
    {
		// index is units per second along x; a negative value moves left.
		this.transform.position += new Vector3(index, 0, 0) * Time.deltaTime;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// Ground contacts are ignored; any other trigger destroys the ball.
		if (other.gameObject.tag != "Ground")
		{
			Destroy(this.gameObject);
		}
	}
}
