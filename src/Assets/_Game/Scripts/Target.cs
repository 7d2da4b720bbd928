/*
 * Moves a target point with the mouse. On press it raycasts onto layer 5 up to 50 units, moves
 * targetHolder to the hit point, or to (-1,-1,-1) on a miss, and parents itself to targetHolder so
 * it follows while the button is held. Release unparents it. LateUpdate clamps it to x within
 * ±clampX and y within clampDown–clampUp, and pins z to clampZ.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
	public GameObject	targetHolder;

	public float		clampX		= 11.4f;
	public float		clampDown	= -8.4f;
	public float		clampUp		= 11.4f;

	public float		clampZ		= 29f;

	public static Target Instance;

	private Vector3 mousePos;
	private float offsetX;

	private Transform camPos;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start()
	{
		transform.position = new Vector3(0f,0f, clampZ);//for easily responsive position change
		offsetX = transform.eulerAngles.x;
		camPos = Camera.main.transform;
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButton(0))
		{
			mousePos = -Vector3.one;
			RaycastHit hitInfo;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo, 50f, 1 << 5))
			{
				mousePos = new Vector3(hitInfo.point.x, hitInfo.point.y, clampZ);
			}
			targetHolder.transform.position = mousePos;
		}

		if (Input.GetMouseButtonUp(0))
		{
			transform.SetParent(null);
		}

		if (Input.GetMouseButtonDown(0))
		{
			GameManager.Instance.HideFightGuiderAni();

			mousePos = -Vector3.one;
			RaycastHit hitInfo;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo, 50f, 1 << 5))
			{
				mousePos = new Vector3(hitInfo.point.x, hitInfo.point.y, clampZ);
			}
			targetHolder.transform.position = mousePos;

			// SetParent keeps the current world position, so the target keeps its offset from the
			// pointer and moves by the same amounts while the button is held.
			transform.SetParent(targetHolder.transform);
		}
	}

	void LateUpdate()
	{
		// Runs after Update's moves, so the clamp applies to the position reached that frame.
		transform.position = new Vector3(Mathf.Clamp(transform.position.x, -clampX, clampX), Mathf.Clamp(transform.position.y, clampDown, clampUp), clampZ);
	}

}
