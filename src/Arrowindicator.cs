/*
 * Points this object at the current objective. Start collects the children of the current level's
 * objective object and advances the shared Target counter. Each frame, Update turns the object
 * toward the child that Target selects.
 */
using UnityEngine;

public class Arrowindicator : MonoBehaviour
{
	public GameObject[] RunTimeChilds;

	public GameObject LevelObject;

	public MainScript _mainscript;

	private void Start()
	{
		// LevelCounter counts from 1, so level 1 reads Objectives[0].
		LevelObject = _mainscript.Objectives[StaticVariables.LevelCounter - 1];
		RunTimeChilds = new GameObject[LevelObject.transform.childCount];
		for (int i = 0; i < LevelObject.transform.childCount; i++)
		{
			RunTimeChilds[i] = LevelObject.transform.GetChild(i).gameObject;
		}
		// Update reads child Target - 1, so if Target was 0 before Start, this makes it point at
		// child 0.
		StaticVariables.Target++;
	}

	private void Update()
	{
		// Aims only for levels 1 through 12; for any other level the rotation is left as it is.
		if (StaticVariables.LevelCounter == 1 || StaticVariables.LevelCounter == 2 || StaticVariables.LevelCounter == 3 || StaticVariables.LevelCounter == 4 || StaticVariables.LevelCounter == 5 || StaticVariables.LevelCounter == 6 || StaticVariables.LevelCounter == 7 || StaticVariables.LevelCounter == 8 || StaticVariables.LevelCounter == 9 || StaticVariables.LevelCounter == 10 || StaticVariables.LevelCounter == 11 || StaticVariables.LevelCounter == 12)
		{
			transform.LookAt(new Vector3(RunTimeChilds[StaticVariables.Target - 1].transform.position.x, RunTimeChilds[StaticVariables.Target - 1].transform.position.y, RunTimeChilds[StaticVariables.Target - 1].transform.position.z));
		}
	}
}
