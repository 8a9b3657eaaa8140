/*
 * Drives the main camera between three fixed viewpoints chosen by
 * LocalDatalManager.Instance.ViewType, which UpdatePos and FinalRota both read. On Start, HomePos
 * places the camera and, when the home UI is needed, tilts it to a pitch of 325 with SmoothFollow
 * closed. ReadyPosAnim then arms LateUpdate, which raises the pitch each frame toward the view's
 * target. On arrival, CompleteRotaAnim opens SmoothFollow, sets GameReady and shows the in-game
 * panel.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {

	bool m_IsReady = false;


	Transform m_Transform;
	public float speed = 25f;

	void Start () {
		m_Transform = transform;

		HomePos ();

	}



	void LateUpdate() {
		if (m_IsReady) {
			Quaternion finalRota = FinalRota();
			Quaternion curRota = Camera.main.transform.rotation;

			// Pitch grows by speed degrees per second. From 325 toward view 0's 35 that is a 70
			// degree turn, about 2.8 seconds at the default 25.
			float rotaX = curRota.eulerAngles.x + speed * Time.deltaTime;
			float finalRotaX = FinalRotationX();


			// DeltaAngle gives the signed shortest turn from rotaX to the target, so the animation
			// ends once less than one degree remains or the target has been passed. The pitch is
			// then snapped exactly to the target.
			if (Mathf.DeltaAngle(rotaX, finalRotaX) < 1f) {
				rotaX = finalRotaX;
				CompleteRotaAnim();
			}

			Quaternion rota = Quaternion.identity;
			rota.eulerAngles = new Vector3 (rotaX, finalRota.eulerAngles.y, finalRota.eulerAngles.z);
			Camera.main.transform.rotation = rota;


		}


	}

	/// <summary>
	/// Must stay in step with the x components in FinalRota. Any ViewType outside 0 to 2 gives a
	/// pitch of 0, which matches FinalRota's identity rotation.
	/// </summary>
	float FinalRotationX() {
		int type = LocalDatalManager.Instance.ViewType;

		switch (type) {

		case 0:
			return 35;
		case 1:
			return 64;
		case 2:
			return 51;

		}

		return 0;
	}

	Quaternion FinalRota() {

		Quaternion rota = Quaternion.identity;
		int type = LocalDatalManager.Instance.ViewType;

		switch (type) {

		case 0:
			rota.eulerAngles = new Vector3(35, 270, 0);	
			break;
		case 1:
			rota.eulerAngles = new Vector3(64, 270, 0);	
			break;
		case 2:
			rota.eulerAngles = new Vector3(51, 236.8f, 0);	
			break;

		}

		return rota;
	}


	public void UpdatePos() {
		int type = LocalDatalManager.Instance.ViewType;

		switch (type) {

		case 0:
			Camera.main.transform.position = new Vector3 (14.5f, 9.5f, 2.15f);
			Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().Distance = 10;
			Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().IsOverLook = true;
			break;

		case 1:
			Camera.main.transform.position = new Vector3 (9.5f, 16, 4.7f);
			Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().Distance = 5;
			Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().IsOverLook = true;
			break;

		case 2:
			Camera.main.transform.position = new Vector3 (12.32f, 14.51f, 10.81f);
			Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().Distance = 10;
			Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().IsOverLook = false;
			break;
		}

		Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().Height = 5;
		Camera.main.transform.rotation = FinalRota();
	}

	public void HomePos() {
		UpdatePos();

		// SmoothFollow is opened here only when no home UI is to be shown. Otherwise the start
		// button or CompleteRotaAnim opens it later.
		Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().IsOpen = !GameManager.Instance.NeedLoadHomeUI;

		if (GameManager.Instance.NeedLoadHomeUI) {	
			Quaternion rota = Quaternion.identity;
			Quaternion finalRota = FinalRota();
			rota.eulerAngles = new Vector3(325, finalRota.eulerAngles.y, finalRota.eulerAngles.z);
			Camera.main.transform.rotation = rota;
		}
	}


	public void ReadyPosAnim() {
		m_IsReady = true;

	}

	public void CompleteRotaAnim() {
		m_IsReady = false;
		Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().IsOpen = true;
		GameManager.Instance.GameStatus = GameManager.GameStatusType.GameReady;

		UIManager.Instance.PanelGameOn.SetActive (true);

		// New users get the first tutorial tip and a coin prefab, loaded from Resources and placed
		// at x 16.5, carrying TutCoin1.
		if (LocalDatalManager.Instance.IsNewUser) {
			UIManager.Instance.PanelGameOn.GetComponent<PanelGameOn>().ShowTutTips(1);

			GameObject coinObj = GameObject.Instantiate(Resources.Load("Tile/Coin", typeof(GameObject)), new Vector3(16.5f, 0,0), Quaternion.identity) as GameObject;
			coinObj.AddComponent<TutCoin1> ();
		}
	}

}
