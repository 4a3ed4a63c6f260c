/*
 * Runs scene steps chosen by the scene name. In the oil and sauce scene, the plate waits 3
 * seconds, moves at 8 units per second to its point, then starts its animation and shows the
 * rolling tool. In Gummy scenes a step counter shows Tools[2] and Tools[3] once Tools[0] and
 * Tools[1] are inactive, then shows Tools[4] once those two are inactive. In Gummy2 the carried
 * pizza is moved, its first child's scripts are enabled, it becomes the bowl's next tool, and it
 * stays hidden until Flour shows it.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	public Transform PlateWithDoughPoint;
	bool PlateMove;
	public GameObject PlateWithDough;
	public GameObject ROllingObject;
	
	bool tools;
	public GameObject[] Tools;
	int StepNo;
	public GameObject mixtuerPizza;
	public GameObject bowlNextTool;

	// Use this for initialization
	void Start () {
		StepNo = 1;
		PlateMove = false;
		if (Application.loadedLevelName.Contains ("Itallian Oil and sauce")) {
			tools=false;
			StartCoroutine(PlateMoveStart());
		}
		// "Gummy2" also contains "Gummy", so that scene gets tools = true as well as the setup
		// below.
		if (Application.loadedLevelName.Contains ("Gummy")) {
			tools = true;
		}
		if(Application.loadedLevelName.Contains("Gummy2")){
			mixtuerPizza = GameObject.FindGameObjectWithTag("pizza");
			mixtuerPizza.transform.position = new Vector3(7.04f,0.12f,0f);
			mixtuerPizza.transform.localScale = new Vector3(1,1,1);
			mixtuerPizza.transform.GetChild(0).transform.position = new Vector3(0,0,0);
			mixtuerPizza.transform.GetChild(0).GetComponent<OnSpritesCOntroller>().enabled=true;
			mixtuerPizza.transform.GetChild(0).GetComponent<Mixture>().enabled=true;
			bowlNextTool.GetComponent<Flour>().NextTool = mixtuerPizza;
			mixtuerPizza.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (PlateMove == true) {
			PlateWithDough.transform.position = Vector3.MoveTowards(PlateWithDough.transform.position,PlateWithDoughPoint.position,Time.deltaTime *8);
			if(Vector3.Distance(PlateWithDough.transform.position,PlateWithDoughPoint.position) <=0.2f ){
				PlateWithDough.GetComponent<Animator>().enabled=true;
				PlateMove=false;
				ROllingObject.SetActive(true);
			}
		}

		if (tools == true) {
			switch (StepNo) {
			case 1:
				if(Tools [0].activeInHierarchy == false && Tools [1].activeInHierarchy == false) {
					StepNo ++;
					Tools [2].SetActive (true);
					Tools [3].SetActive (true);
				}
				break;
			case 2:
				if(Tools [2].activeInHierarchy == false && Tools [3].activeInHierarchy == false) {
					StepNo ++;
					Tools [4].SetActive (true);
				}
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			case 6:
				break;
			}
		}
	}
	IEnumerator PlateMoveStart(){
		yield return new WaitForSeconds (3);
		PlateMove = true;
	}
}
