/*
 * Runs an on-screen drag stick. beginDrag records where the pointer went down in the stick zone,
 * and while a drag is on, Update calls processdrag each frame. The clamped offset is passed to the
 * core's helm_Drag and also moves the stick ball. The drag ends when endDrag is called or when no
 * pointer is left in the zone; both reset the offset and recentre the ball. The button handlers
 * only forward to the core.
 */
using UnityEngine;
using UnityEngine.UI;

public class mbvHelm : MonoBehaviour {

	public GameObject goCore;
	public GameObject goHelmBall;
	public mbvCore scrCore;

	public float ccvDragLimit = 100f;
	
	
	public float ccvStartX;
	public float ccvStartY;
	
	public float ccvDifX;
	public float ccvDifY;

	private bool ccvIsProcess;

	private Vector2 tPos;
	private Vector2 vecHelmPos;
	private Vector2 vecHelmSize;

	
	// Use this for initialization
	void Start () {

		scrCore = goCore.GetComponent<mbvCore>();


		vecHelmPos = new Vector2(-310, 130);
		vecHelmSize = new Vector2(190, 190); 

		refreshHelmBallPos();
		
	} // func 
	
	// Update is called once per frame
	void Update () {

		if (ccvIsProcess) {
			processdrag();
		} // if 
		
	} // func 

	public void mouseDown_Market()
	{
		scrCore.mouseDown_Market();
	}

	public void mouseDown_Break()
	{
		scrCore.mouseDown_Break();
	} // func 

	public void mouseUp_Break()
	{
		scrCore.mouseUp_Break();
	} // func 

	public void mouseDown_Fire01()
	{
		scrCore.mouseDown_Fire01();
	} // func 

	public void mouseUp_Fire01()
	{
		scrCore.mouseUp_Fire01();
	} // func 

	public void mouseDown_Fire02()
	{
		scrCore.mouseDown_Fire02();
	} // func 
	
	public void mouseUp_Fire02()
	{
		scrCore.mouseUp_Fire02();
	} // func 

	public void mouseDown_Fire03()
	{
		scrCore.mouseDown_Fire03();
	} // func 

	public void mouseUp_Fire03()
	{
		scrCore.mouseUp_Fire03();
	} // func 



	private bool isPosOnHelm(float ppX, float ppY)
	{

		bool vvOut = false;

		// The zone is the screen left of centre plus 100 pixels and below y 850; on a 1920-wide
		// screen that means x under 1060.
		if (ppX < Screen.width / 2 + 100 && ppY < 850) {
			return true;
		} // if 

		return vvOut;

	} // func 


	public void beginDrag() {

		if (isPosOnHelm(Input.mousePosition.x, Input.mousePosition.y)) {

			// A second beginDrag during a drag keeps the first start point.
			if (!ccvIsProcess)
			{
				if (Application.platform == RuntimePlatform.Android) {
					// The loop does not stop early, so the last touch inside the zone sets the
					// start point.
					for (int i = 0; i < Input.touchCount; i++) {
						tPos = Input.GetTouch(i).position;
						if (isPosOnHelm(tPos.x, tPos.y)) {
							ccvStartX = tPos.x;
							ccvStartY = tPos.y;
						} // if 
					} // for 
				}
				else {
					ccvStartX = Input.mousePosition.x;
					ccvStartY = Input.mousePosition.y;
				}
					ccvIsProcess = true;
					
					ccvDifX = 0;
					ccvDifY = 0;
					scrCore.helm_BeginDrag();
			} // if 
			
			
							
		} // if 
		

	} // func 

	
	public void endDrag() {

		prs_EndDrag();


	} // func 

	public void prs_EndDrag()
	{
		
			ccvDifX = 0;
			ccvDifY = 0;


			ccvIsProcess = false;
			scrCore.helm_EndDrag();


			refreshHelmBallPos();
	} // func 



	public void processdrag()
	{
		
		bool vvIsProcess = false;

		float vvDifX = 0;
		float vvDifY = 0;

		if (Application.platform == RuntimePlatform.Android) {

			// Here the first touch inside the zone is used.
			for (int i = 0; i < Input.touchCount; i++) {
				tPos = Input.GetTouch(i).position;
				if (isPosOnHelm(tPos.x, tPos.y)) {
					vvDifX  = tPos.x - ccvStartX;
					vvDifY  = tPos.y - ccvStartY;

					vvIsProcess = true;
					break;
				} // if 
			} // for 

		}
		else {
			if (isPosOnHelm(Input.mousePosition.x, Input.mousePosition.y)) {

				vvDifX  = Input.mousePosition.x - ccvStartX;
				vvDifY  = Input.mousePosition.y - ccvStartY;

				vvIsProcess = true;
			} // if 
		} 
		

		if (vvIsProcess ) {

			ccvDifX = vvDifX;
			ccvDifY = vvDifY;

			// Each axis is clamped to plus or minus ccvDragLimit; with the default 100, a drag of
			// (150, -30) becomes (100, -30).
			if (ccvDifX < -ccvDragLimit) {
				ccvDifX = -ccvDragLimit;
			} // if 

			if (ccvDifX > ccvDragLimit) {
				ccvDifX = ccvDragLimit;
			} // if 

			if (ccvDifY < -ccvDragLimit) {
				ccvDifY = -ccvDragLimit;
			} // if 

			if (ccvDifY > ccvDragLimit) {
				ccvDifY = ccvDragLimit;
			} // if 
			
			scrCore.helm_Drag( ccvDifX,  ccvDifY );

			refreshHelmBallPos();


		} // if 
		else {
			// No pointer in the zone counts as a release.
			prs_EndDrag();


		} // if 
		

	} // func 


	private void refreshHelmBallPos()
	{
		// The ball's local offset equals the clamped drag, so it sits at most ccvDragLimit from
		// centre on each axis.
		goHelmBall.transform.localPosition = new Vector3(ccvDifX, ccvDifY, 0);
	} // func 



	private void addLog(string _LogMsg)
	{
		scrCore.addLog(_LogMsg);
	} // func 



} // cls
