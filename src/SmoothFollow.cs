using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	/// 摄像机跟随的对象
	public Transform target;

	/// 现在的摄像机与目标对象的距离
	public float distance = 10.0f;

	/// 摄像机的纵轴与目标对象的距离
	public float height = 5.0f;

	private float m_fCurDis = 0.0f;
	private float m_fCurHeight = 0.0f;

	// Damping：阻尼, Amount to roll the camera around the Y-axis.
	/// 沿Y轴方向移动幅度
	[SerializeField]
	private float rotationDamping;

	// Amount to Move up-down relative to target object.
	/// 沿Y轴方向跟随幅度
	[SerializeField]
	private float heightDamping;
	// Use this for initialization
	void Start () {
		m_bIsChangeHeight = false;
		m_bIsChangeDis = false;
	}
	

	// Update is called once per frame
	void LateUpdate () {
		if (SEHCharacterManager.Instance.pPlayer == null)
			return;

		if(!target)
			//如果目标对象为空,则返回
			return;

		//target角色的正前方，subject物体的y轴欧拉角, 
		//eulerAngles.y值取值为 0 到 360度
		// 只记录目标对象的y轴旋转角度eulerAngles.y
		float wantedRotationAngle = target.eulerAngles.y;
		//记录目标对象的高度
		float wantedHeight = 0.0f; 

		float tempHeight = SEHCharacterManager.Instance.pPlayer.pCharacterLogic.pGroundHeight;
		// For these two ground heights, the camera follows the target's y instead of the ground
		// height.
		if (tempHeight == -10000.0f || tempHeight == -20000.0f)
		{
			wantedHeight = target.position.y + height;
		}
		else
		{
			wantedHeight = SEHCharacterManager.Instance.pPlayer.pCharacterLogic.pGroundHeight + height;
		}

		//subject物体的y轴欧拉角，记录当前对象的y轴旋转角度	 
		float currentRotationAngle = transform.eulerAngles.y;
		// 记录当前对象的高度
		float currentHeight = transform.position.y;

		// Lerp是差值（interpolated）的意思
		// Damp the rotation around the y-axis
		//按照rotationDamping的阻尼
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		if (tempHeight == -20000.0f)
		{
			// With t at 1, the height jumps straight to the wanted value.
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, 1.0f);
		}
		else
		{
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		}



		// Convert the angle into a rotation, by which we then reposition the camera
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		//设置摄像机的在坐标平面x, z的位置,在目标对象distance的后面
		Vector3 tempPos = target.position;
		// Only 90% of the target's sideways offset is followed. A target at x 2 puts the camera
		// base at x 1.8 before distance pulls it back.
		tempPos.x *= 0.9f;
		transform.position = tempPos;
		//摄像机的位置与目标对象+-x度方向 * 乘以 + 相隔距离
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		// 平滑修改摄像机高度和距离
		if (m_bIsChangeHeight)
		{
			height = Mathf.Lerp(height, m_fCurHeight, Time.deltaTime * 7);
			// Each frame closes a deltaTime*7 fraction of the gap. The flag clears only when the
			// value matches the target exactly.
			if (m_fCurHeight == height)
				m_bIsChangeHeight = false;
		}

		if (m_bIsChangeDis)
		{
			distance = Mathf.Lerp(distance, m_fCurDis, Time.deltaTime * 7);
			if (distance == m_fCurDis)
				m_bIsChangeDis = false;
		}
	}

	/// 修改跟随高度
	public void ChangeHeight(float _height)
	{
		// The new height is reached gradually in LateUpdate rather than at once.
		m_bIsChangeHeight = true;
		m_fCurHeight = _height;
	}

	/// 修改跟随距离
	public void ChangeDis(float _dis)
	{
		m_bIsChangeDis = true;
		m_fCurDis = _dis;
	}

	private bool m_bIsChangeHeight = false;
	private bool m_bIsChangeDis = false; 
}
