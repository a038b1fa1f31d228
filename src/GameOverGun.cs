/*
 * Shows its object when the player's game-over type is 1 and leaves it unchanged otherwise.
 */
using UnityEngine;

public class GameOverGun : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void ShowGameOverGun()
    {
        if (PlayerData.Instance.m_gameOverType == 1)
        {
            gameObject.SetActive(true);
        }
        else
        {
        }
    }
}
