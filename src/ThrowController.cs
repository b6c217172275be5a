using UnityEngine;
using System;

/// <summary>
/// Single controller for the ball behind the throw guard. It spawns the ball, applies the throw
/// force, adds the shadow and respawns the next ball.
/// </summary>
public class ThrowController : MonoBehaviour {

	private static ThrowController _instance;

	//Попытался задать максимальные и минимальные возможные значения силы броска
	public float minDistance; //минимальное значени силы броска

	/// <summary>
	/// текущий шарик, который находится за щитком для броска
	/// </summary>
	[SerializeField]
	private AnimatedBall currBall;

	[SerializeField]
	private GameObject shadowPrefab;

	[SerializeField]
	private ThrowDetector ARSceneDetector;
	[SerializeField]
	private ThrowDetector CustomSceneDetector;

	public Transform mainCam;

	[Header("Custom scene restrictions")]
	public float MinForce;
	public float MaxForce;

	[Header("AR scene restrictions")]
	public float ARMinForce;
	public float ARMaxForce;

	public Transform ARObjectSpawnPlace;
	public Transform ObjectSpawnPlace;

	public Transform ARSceneGround;
	public Transform CustomSceneGround;

	public Action OnThrowed;
	public Action OnBallReturned;

	private Vector3 currBallPos;

	/// <summary>
	/// позиция шарика, когда полностью готов к броску
	/// </summary>
	public Vector3 defaultPos;

	/// <summary>
	/// текущее место, где создается шарик
	/// </summary>
	/// <value>The curr ball spawn place.</value> 
	private Transform m_CurrBallSpawnPlace;

	//количество бросков
	[HideInInspector]
	public int throwCount = 0;

	private bool isBallActive = false;

	private void Awake()
	{
		// The first instance wins. Any later one destroys its whole GameObject, and GetInstance
		// keeps returning the first.
		if(_instance == null)
		{
			_instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public static ThrowController GetInstance()
	{
		return _instance;
	}

	/// <summary>
	/// запуск контроллера
	/// </summary>
	public void Run()
	{		
		// The spawn place must be set before CreateBall, because the new ball is parented to it.
		if (StaticData.AR_Enabled) {
			m_CurrBallSpawnPlace = ARObjectSpawnPlace;
		} else {
			m_CurrBallSpawnPlace = ObjectSpawnPlace;
		}

		// A ball is spawned when none is ready, and always in the tutorial. throwCount restarts
		// only here.
		if (StaticData.tutorial || currBall == null || !isBallActive) {
			isBallActive = false;
			CreateBall();
			throwCount = 0;
		}
	}

	//Останавливает контроллер, если не требуется
	public void Stop()
	{
		// A ball still due from the last throw is not made; Run makes one again.
		CancelInvoke ();
		DestroyBall();
	}

	//Устанавливает позицию шарика по дефолту
	public void SetDefault()
	{
		currBall.transform.localPosition = defaultPos;
		currBall.transform.eulerAngles = Vector3.zero;
		currBall.GetComponent<AnimatedBall>().Activate(true);
	}

	public void HideCurrBall()
	{
		currBall.gameObject.SetActive(false);
	}

	//Перевод в дефолтное состояние
	//Вызывается, когда
	//	1. броска по таймауту не произошло
	//	2. шарик не попал в цель
	private void SetDefaultThrowState()
	{
		//Вызываем событие, что шарик вернулся на место, чтобы можно было вернуть кнопки и предыдущую силу
		if (OnBallReturned != null) {
			OnBallReturned ();
		}
	}

	//Активирует шарик для броска
	public void Throw(Vector3 forceDir, float forceValue)
	{
		// The count for the selected ball type is stored encoded. A non-numeric decoded value
		// throws before any check.
		int currentBalls = Convert.ToInt32 (Base64Xor.Decode (Player.Instance.GetInfo ().playerBalls [StaticData.gameInfo.currentBall]));

		// The tutorial allows throws even with zero balls.
		if (currBall != null && (currentBalls > 0 || StaticData.tutorial)) {

			//Делаем проверку, что шарик уже не брошен
			if (isBallActive) {
				if (!StaticData.tutorial) {

					// Outside the tutorial, only the custom scene clamps the force to
					// MinForce..MaxForce.
					if (!StaticData.AR_Enabled) {
						forceValue = Mathf.Clamp(forceValue, MinForce, MaxForce);
					}
				}
				else {
					// The tutorial force is kept within 40..50 in both scenes.
					forceValue = Mathf.Clamp (forceValue, 40, 50);
				}
					
				Vector3 finalForce = forceDir * forceValue;
                    
				//current ball set throw almost done
				currBall.Throw(finalForce, m_CurrBallSpawnPlace);
				++throwCount;
				isBallActive = false;

				var currShadow = Instantiate (shadowPrefab);


				// The shadow is projected onto the ground height of the active scene.
				if (StaticData.AR_Enabled) {
                    currBall.GetComponent<FakeShadow>().SetShadow (currShadow.transform, ARSceneGround.position.y, currBall.transform.position);
				} else {
                    currBall.GetComponent<FakeShadow>().SetShadow (currShadow.transform, CustomSceneGround.position.y, currBall.transform.position);
				}
                currBall.GetComponent<FakeShadow>().needDraw = true;
				// Dropping pending invokes leaves exactly one queued respawn. The string must
				// match the CreateBall method name.
				CancelInvoke ();
				Invoke ("CreateBall", 0.3f);

				//Отловим событие броска
				if (OnThrowed != null) {
					OnThrowed ();
				}
			}
		}
	}

	//Создает новый шарик
	public void CreateBall()
	{
		// This guard stops a delayed CreateBall from adding a second ball after Run has already
		// spawned one.
		if(isBallActive == false)
		{
			GameObject obj = Instantiate(StaticData.BallPrefabs[StaticData.gameInfo.currentBall]);

			obj.transform.SetParent(m_CurrBallSpawnPlace);

			currBall = obj.GetComponent<AnimatedBall>();

			currBall.GetComponent<AnimatedBall> ().State = BallState.READY;
			SetDefault ();

			isBallActive = true;
			BallSwitchController.GetInstance().ShowButtons();
		}
	}

	//Убиваем текущий шарик
	public void DestroyBall()
	{
		if (currBall != null) {
			currBall.DestroySelf ();
		}
		// Clearing the flag lets the next Run spawn a new ball.
		isBallActive = false;
	}
}
