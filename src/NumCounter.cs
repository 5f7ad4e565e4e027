/*
 * Shows one number by activating the GameObject at that index in NumberList and hiding the
 * previous one; ResetCounter hides all of them.
 */
using UnityEngine;


public class NumCounter : MonoBehaviour 
{
	public GameObject[] NumberList;
	private int i_NumberListLenght;
	private int i_CurentNumber = -1;
	// Use this for initialization
	void Start () 
	{
		i_NumberListLenght = NumberList.Length;
		ResetCounter ();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// A number at or past the list length hides the old one and shows nothing, leaving
	/// i_CurentNumber on the old index.
	/// </summary>
	public void SetNum(int iSetNumber)
	{
		if (i_CurentNumber != -1) {
			NumberList [i_CurentNumber].SetActive (false);
		}
		if (iSetNumber < i_NumberListLenght) {
			NumberList [iSetNumber].SetActive (true);
			i_CurentNumber = iSetNumber;
		}

	}

	public void ResetCounter()
	{	
		for (int i = 0; i < i_NumberListLenght; i++) {
			NumberList[i].SetActive (false);	
		}
		i_CurentNumber = -1;
	}
}
