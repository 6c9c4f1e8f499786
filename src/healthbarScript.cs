using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class healthbarScript : MonoBehaviour
{
    public Image healthbar;
    public GameObject fire;
    public GameObject objsuccess;

    private void Start()
    {
    }

    private void Update()
    {
        // Once the bar is empty, the fire shows and the success screen follows; the fire being shown
        // keeps this from starting twice.
        if (healthbar.fillAmount == 0 && !fire.activeSelf)
        {
            fire.SetActive(true);
            StartCoroutine(objSuccess());
        }
    }

    private IEnumerator objSuccess()
    {
        yield return new WaitForSeconds(5f);
        objsuccess.SetActive(true);
        // Unlocks the next level only when the current level is the highest unlocked one, so
        // replaying an earlier level changes nothing. A missing key reads as 0.
        if (PlayerPrefs.GetInt("UnlockedLevels") == StaticVariables.LevelCounter)
        {
            PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels") + 1);
        }
    }
}
