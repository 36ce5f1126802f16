/*
 * Shows one of two panels on request, and Awake stores each newly woken manager in the static
 * instance, so the last one wins.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

	public static GameManager instance;
	public GameObject rewardedVideoDialogue;
	public GameObject levelFailPanel;
	void Awake()
	{
		instance = this;
	}
	public void RewardedVideoDialogueShow()
	{
		rewardedVideoDialogue.SetActive(true);
	}
	public void LevelFail()
	{
		levelFailPanel.SetActive(true);
	}
}
