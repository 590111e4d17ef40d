/*
 * Builds the level as rows of five blocks below the player, picked at random from cubes with a cap
 * on bombs per row, plus a side object at x = -3 and x = 3. Rows step down one unit at a time from
 * y = -1, and two more are requested whenever the player is within ten rows of the last one.
 * playerHeight, the player's whole-number depth, drives that check, DifficultIncrease and
 * GameManager's depth display.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class SpawnManager : MonoBehaviour
{

	public int rowsToSpawn = 5;
	private int heightPos = -1;
	private int widthPos = -2;
	private int currentRowsSpawned;
	private int randomIndex;
    private List<GameObject> currentRow = new List<GameObject>();
    private List<GameObject> bombsInThisRow = new List<GameObject>();
    private int lengthInList = 1;
	private int maxBombsInRow;
	public int playerHeight;

	[SerializeField]
    private GameObject[] cubes;

	[SerializeField]
    private GameObject[] deeperCubes;

	[SerializeField]
    private GameObject[] normalCubes;

	private bool bombInside;
	private bool readyToSpawnRows;

	public GameObject playerGO;

	[SerializeField]
	private GameObject leftSide, rightSide;


	[SerializeField]
	private float[] rotations;



	void Start()
	{
		maxBombsInRow = 2;
	}

	void Update()
	{
		DifficultIncrease();

		if(playerGO != null)
		{
			playerHeight = (int)Mathf.Abs(playerGO.transform.position.y);
		}


		while(currentRowsSpawned < rowsToSpawn)
		{
			int bombsInRow = 0;
			for(int i = 0; i < 5; i++)
			{
				if(bombsInRow < maxBombsInRow)
				{
					randomIndex = UnityEngine.Random.Range(0, cubes.Length );
				}
				else
				{
					// Random.Range with ints excludes its upper bound, so once the cap is hit the
					// last prefab, counted as the bomb, cannot be picked; for example, with 4
					// prefabs only indices 0 to 2 remain.
					randomIndex = UnityEngine.Random.Range(0, cubes.Length -1 );
				}

				if(randomIndex == cubes.Length -1)
				{
					bombsInRow++;
				}
				currentRow.Add(cubes[randomIndex]);
			}

			foreach(GameObject obj in currentRow)
			{

				Vector2 cubePos = new Vector2(widthPos, heightPos);
				Instantiate(obj, cubePos, Quaternion.identity);
				widthPos += 1;
			}

			//Instantiate the sideObjects
			Vector2 sidePos = new Vector2(-3, heightPos);
			Instantiate(leftSide, sidePos, Quaternion.identity);
			Vector2 toSidePos = new Vector2(3, heightPos);
			Instantiate(rightSide, toSidePos, Quaternion.identity);

			bombsInRow = 0;
			currentRow.Clear();
			widthPos = -2;
			heightPos -= 1;
			currentRowsSpawned += 1;
		}

		// For example, at depth 20 rows keep being added two at a time until 31 exist, since 20 >=
		// 31 - 10 fails.
		if(currentRowsSpawned == rowsToSpawn && playerHeight >= currentRowsSpawned - 10)
		{
			rowsToSpawn += 2;
		}
        
    }

	private void DifficultIncrease()
	{
		if(playerHeight > 30)
		{
			maxBombsInRow = 3;
		}

		if(playerHeight > 80)
		{
			cubes = deeperCubes;
		}

		if(playerHeight > 130)
		{
			maxBombsInRow = 4;
		}
	}

}
