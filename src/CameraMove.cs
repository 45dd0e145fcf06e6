/*
 * Mouse and keyboard control for a camera rig in which this object is the pivot and the main
 * camera hangs under it, so right-drag turns the pivot and the camera orbits. In free mode W and S
 * move the pivot along its own forward axis; when the pivot has a parent they move the camera's
 * local position instead. Tab detaches the pivot at the camera's pose, and Home re-attaches it to
 * target.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	private Transform me;
	public Transform target;
	private Transform cam;
	private Camera cameraMain;
	public bool isAutoAttachCam;

	Vector3 lastMousePoz;
	public bool isFree;

	void Start () {
		me = transform;
		cam = Camera.main.transform;

		// The cam != me check avoids parenting the camera to itself when this script sits on the
		// main camera.
		if (isAutoAttachCam && cam != me) {
			cam.SetParent(me);
			cam.LookAt (me);
			cam.rotation = Quaternion.Euler(cam.eulerAngles.x, cam.eulerAngles.y, 0);
		}
		
		if (me.parent == null) {
			isFree = true;
		}
	}
	// Update is called once per frame
	void Update () {
		CameraMouseRotate ();

		CameraKeyMove ();
	}

	void CameraKeyMove(){
		if (isFree) {
			if (Input.GetKey (KeyCode.W)) {
				me.Translate (Vector3.forward * Time.deltaTime);
			}
			if (Input.GetKey (KeyCode.S)) {
				me.Translate (-Vector3.forward * Time.deltaTime);
			}
		} else {
			if (Input.GetKey (KeyCode.W)) {
				cam.localPosition -= Vector3.forward * Time.deltaTime;
			}
			if (Input.GetKey (KeyCode.S)) {
				cam.localPosition += Vector3.forward * Time.deltaTime;
			}
		}
		
		//RESET Pivot - free camera
		if (Input.GetKeyDown (KeyCode.Tab)) {
			ReleasePivot ();
		}

		//OR
		//CAMERE Pos CENTER
		if (Input.GetKeyDown (KeyCode.Home) && target != null) {
			ResetPivot(target);
		}
	}

	void CameraMouseRotate(){
		//reset z-axis
		Vector3 euler = me.rotation.eulerAngles;
		euler.z = 0;
		me.rotation = Quaternion.Euler (euler);

		if (Input.GetMouseButtonDown (1)) {
			lastMousePoz = Input.mousePosition;
		}

		if (Input.GetMouseButton (1)) {
			euler = Input.mousePosition - lastMousePoz;
			// Mouse delta in pixels drives rotation in degrees: horizontal drag yaws around Y,
			// vertical drag pitches around X.
			me.Rotate (new Vector3 (euler.y, euler.x, euler.z));
			lastMousePoz = Input.mousePosition;
		}
	}

	void ResetPivot(Transform who){
		// The camera is unparented first so moving the pivot onto the new parent does not carry
		// the camera with it.
		cam.SetParent (null);
		me.SetParent (who);
		me.position = who.position;	
		cam.SetParent (me);
		cam.LookAt (me);
		cam.rotation = Quaternion.Euler (cam.eulerAngles.x, cam.eulerAngles.y, 0);	
		isFree = false;
	}

	void ReleasePivot(){
		cam.SetParent (null);
		// The pivot takes the camera's pose before the camera is re-parented, so the view does not
		// jump.
		me.position = cam.position;	
		me.rotation = cam.rotation;
		cam.SetParent (me);
		target = null;
		isFree = true;
	}
}
