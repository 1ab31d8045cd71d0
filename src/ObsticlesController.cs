/*
 * Spawns obstacles at a fixed start point, slides and spins them toward an end point each frame,
 * and counts each one that passes as a point. Update works only while PlayerPrefs "GamePause" is
 * not "true" and collide.callRecordPageScene is false. A frame counter, timer, sets the spawn
 * interval, and that interval shrinks as the crossed count grows. The spawn count, totalcount,
 * picks the prefab range, raises speed and switches the colour theme of both the new obstacle and
 * the tunnel. moveObs destroys passed obstacles, refreshes the score text and writes the running
 * score to PlayerPrefs "CrosObj".
 */
using UnityEngine;
using System.Collections.Generic;

public class ObsticlesController : MonoBehaviour {

	/// <summary>
	/// Static, so it outlives a scene load; Start resets it to zero each time the scene starts.
	/// </summary>
	public static int total_obs_crossed=0;
	void Start() {
		totalcount=0;
		rotatingspeed=0;
		total_obs_crossed=0;
		colortheme="green";
		// Shows the best score kept in PlayerPrefs, which is 0 if none was ever saved.
		BCrosObj.text=("BEST :  " +PlayerPrefs.GetInt("BCrosObj"));
		CrosObj.text=("SCORE :  " +0);
		CrosObj.fontSize=Screen.height/35;
		BCrosObj.fontSize=Screen.height/35;
		dragPopUp=GUIUtils.FindAndFit("dragPopUp");
		Instruction=GameObject.Find("Instruction").gameObject;
		Instruction.transform.gameObject.SetActive(true);
		// The instruction object stays visible for two seconds, then displayPopUp hides it.
		Invoke("displayPopUp",2.0f);
	}
	void displayPopUp(){
		Instruction=GameObject.Find("Instruction").gameObject;
		Instruction.transform.gameObject.SetActive(false);
	}

	/// <summary>
	/// Each frame, moves every live obstacle speed units toward negative z and spins it about z by
	/// its SelfScr.rotationSpeed.
	/// </summary>
	void moveObs(){
		for(int i=0;i<movingobs.Count;i++) {
			movingspeed.z=speed;
			movingobs[i].transform.position-=movingspeed;;
			rotationspeed.z =movingobs[i].GetComponent<SelfScr>().rotationSpeed;
			movingobs[i].transform.Rotate(rotationspeed);

			// An obstacle counts as crossed once it passes below z 14, having started at z 38.846.
			if(movingobs[i].transform.position.z<endpoint.z){
				Destroy(movingobs[i]);
				total_obs_crossed=total_obs_crossed+1;
				PlayerPrefs.SetInt("CrosObj",total_obs_crossed);

				CrosObj.text=("SCORE : " +PlayerPrefs.GetInt("CrosObj").ToString());
				movingobs.Remove(movingobs[i]);
				// Steps back after removal so the element that shifted into slot i is not skipped.
				i--;
			}
		}
	}


	/// <summary>
	/// Picks a texture by prefab index in groups of four: 0–3 gives obj1, 4–7 gives obj2 and so on
	/// up to 16–19 for obj5. For example, index 13 with "orange" loads obj4_orange. Colours other
	/// than the three listed leave the material untouched.
	/// </summary>
	void assignTextureColor(int arrindex,GameObject obj,string col){
		string texpath=string.Empty;

		if(col=="blue" || col=="green" || col=="orange"){
			if(arrindex>=0 && arrindex<=3)
			{
				texpath="Prefab/ObjTextures/obj1_"+col;
			}
			if(arrindex>=4 && arrindex<=7)
			{
				texpath="Prefab/ObjTextures/obj2_"+col;
			}
			if(arrindex>=8 && arrindex<=11)
			{
				texpath="Prefab/ObjTextures/obj3_"+col;
			}
			if(arrindex>=12 && arrindex<=15)
			{
				texpath="Prefab/ObjTextures/obj4_"+col;
			}
			if(arrindex>=16 && arrindex<=19)
			{
				texpath="Prefab/ObjTextures/obj5_"+col;
			}


			
			obj.renderer.material.mainTexture=Resources.Load(texpath)as Texture2D;
					
		}
	}


	public string colortheme="green";
	void Update() {
		if(PlayerPrefs.GetString("GamePause")!="true" && collide.callRecordPageScene==false){
			// timer counts frames, not seconds, so spawn spacing depends on frame rate.
			timer=timer-1;
			if(timer<=0){
				if(totalcount<=10){
					// Random.Range on ints excludes the upper bound, so this band yields 0–4, the
					// next bands 5–9 and 10–18, and from 30 spawns on it yields 0–18.
					generateIndex=Random.Range(0,5);
				}
				if(totalcount>10  && totalcount<20 ){
					generateIndex=Random.Range(5,10);
				}
				if(totalcount>20  && totalcount<30 ){
					generateIndex=Random.Range(10,19);
				}
				// After 15 spawns, each spawn adds 0.01 to speed, so obstacles keep accelerating.
				if(totalcount>15){
					speed=speed+0.01f;
				}
				if(totalcount>=30){
					generateIndex=Random.Range(0,19);
				}
				GameObject temp=Instantiate(obsticles[generateIndex])as GameObject;
				if(totalcount>20){
					temp.GetComponent<SelfScr>().rotationSpeed=Random.Range(0.0f,1.2f);
				}
				temp.transform.position=startpoint;
				totalcount=totalcount+1;

				
				// The count is already incremented here, so spawn 11 is the first blue one. Past
				// 300 no branch matches, so the obstacle keeps its prefab texture and the tunnel
				// keeps its last one.
				if(totalcount<=10){ //green
					
					assignTextureColor(generateIndex,temp,"green");
					tunnel1.renderer.material.mainTexture=t1;


				}else if(totalcount>10 && totalcount<=20 ){ // blue
									
					assignTextureColor(generateIndex,temp,"blue");
					tunnel1.renderer.material.mainTexture=t2;

					
				}else if(totalcount>20 && totalcount<=30){// orange
									
					assignTextureColor(generateIndex,temp,"orange");
					tunnel1.renderer.material.mainTexture=t3;
				}else if(totalcount>30 && totalcount<=40){//green
									
					assignTextureColor(generateIndex,temp,"green");
					tunnel1.renderer.material.mainTexture=t1;
					
				}else if(totalcount>40 && totalcount<=50 ){ // blue
									
					assignTextureColor(generateIndex,temp,"blue");
					tunnel1.renderer.material.mainTexture=t2;
				}else if(totalcount>50 && totalcount<=60) {// orange
									
					assignTextureColor(generateIndex,temp,"orange");
					tunnel1.renderer.material.mainTexture=t3;
				
				}else if(totalcount>60 && totalcount<=80){//green
									
					assignTextureColor(generateIndex,temp,"green");
					tunnel1.renderer.material.mainTexture=t1;

				}else if(totalcount>80 && totalcount<=100) {// blue
									
					assignTextureColor(generateIndex,temp,"blue");
					tunnel1.renderer.material.mainTexture=t2;

				
				
				}else if(totalcount>100 && totalcount<=120) {// orange
									
					assignTextureColor(generateIndex,temp,"orange");
					tunnel1.renderer.material.mainTexture=t3;
					
				}else if(totalcount>120 && totalcount<=140){//green
								
					assignTextureColor(generateIndex,temp,"green");
					tunnel1.renderer.material.mainTexture=t1;
				}
				else if(totalcount>140 && totalcount<=160){//blue
								
					assignTextureColor(generateIndex,temp,"blue");
					tunnel1.renderer.material.mainTexture=t2;
				}
				else if(totalcount>160 && totalcount<=180){//orange
								
					assignTextureColor(generateIndex,temp,"orange");
					tunnel1.renderer.material.mainTexture=t3;
				}
				else if(totalcount>180 && totalcount<=200){//green
								
					assignTextureColor(generateIndex,temp,"green");
					tunnel1.renderer.material.mainTexture=t1;
				}else if(totalcount>200 && totalcount<=240) {// orange
									
					assignTextureColor(generateIndex,temp,"orange");
					tunnel1.renderer.material.mainTexture=t3;
					
				}else if(totalcount>240 && totalcount<=280){//green
								
					assignTextureColor(generateIndex,temp,"green");
					tunnel1.renderer.material.mainTexture=t1;
				}
				else if(totalcount>280 && totalcount<=300){//blue
								
					assignTextureColor(generateIndex,temp,"blue");
					tunnel1.renderer.material.mainTexture=t2;
				}
				
				movingobs.Add(temp);

				// Sets the spawn interval in frames by score: 90 up to 20 crossed, then 60, 35,
				// 20, and finally 10 above 80. For example, 40 crossed gives 35 frames.
				if(total_obs_crossed<=20){
					timer=90;
				}
				if(total_obs_crossed>20 && total_obs_crossed<=35){
					timer=60;
				}
				if(total_obs_crossed>35 && total_obs_crossed<=50){
					timer=35;
				}
				if(total_obs_crossed>50 && total_obs_crossed<=80){
					timer=20;
				}
				if(total_obs_crossed>80){
					timer=10;
				}
			}
			moveObs();
		}
		
			
	}
	private float rotatingspeed;
	private int generateIndex;
	private int totalcount;
	
	public GUIText CrosObj;
	public GUIText BCrosObj;
	
	
	public Texture t1;
	public Texture t2;
	public Texture t3;
	public int i=1;

	
	public GameObject tunnel1;
	
	private float speed=0.1f;
	private Vector3 rotationspeed=new Vector3(0f,0f,0f);
	private Vector3 startpoint=new Vector3(0.12f,0.91f,38.846f);
	private Vector3 endpoint=new Vector3(0.12f,0.91f,14f);
	private Vector3 movingspeed=new Vector3(0f,0f,0f);
	private GUITexture dragPopUp;
	
	public List<GameObject> obsticles=new List<GameObject>();
	private List<GameObject> movingobs=new List<GameObject>();
	
	public List<Texture2D> greenColorTexutes=new List<Texture2D>();
	
	public GameObject Instruction;
	
	
	public static bool Gamepause;
	private int timer=90;
	
}
