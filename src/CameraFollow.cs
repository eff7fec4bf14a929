using UnityEngine;

/// <summary>
/// The tiles game's camera. It scrolls up while isCameraMoving, faster after each IncreaseSpeed,
/// and stops when the game is over.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public float cameraSpeed = 4;
    public bool isCameraMoving;

    private void Update()
    {
        if (GameManager.instance.isGameOver)
            return;

        if (isCameraMoving)
        {
            transform.position = new Vector3(transform.position.x,
                transform.position.y + (Time.deltaTime * cameraSpeed), transform.position.z);
        }
    }

    public void StartGameplay()
    {
        isCameraMoving = true;
    }

    public void IncreaseSpeed()
    {
        cameraSpeed += 0.5f;
    }
}
