/*
 * Keeps the score and copies it to two text labels every frame. The first EndGame call shows the
 * stop screen after a delay in seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public float delay = 2f;
    /// <summary>
    /// Makes EndGame act once; any later call does nothing.
    /// </summary>
    private bool gameHasEnded = false;
    public int score = 0;
    public Text scoreText1;
    public Text scoreText2;
    public GameObject stopLevelUI;

    public void EndGame()
    {
        if(gameHasEnded == false)
        {
            gameHasEnded = true;
            Invoke("ShowStopScreen", delay);
        }
    }

    void ShowStopScreen()
    {
        stopLevelUI.SetActive(true);
    }

    public void counter()
    {
        score = score + 1;
    }
    private void Update()
    {
        scoreText1.text = score.ToString();
        scoreText2.text = score.ToString();
    }
}
