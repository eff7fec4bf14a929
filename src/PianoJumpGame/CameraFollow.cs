/*
 * Scrolls the camera upward at cameraSpeed units per second once the first correct tap sets
 * isCameraMoving, and halts it on game over. On each jump, IncreaseSpeed adds 0.04 to the camera
 * speed and 0.08 to the ball's jump speed.
 */
using UnityEngine;


namespace PianoJumpGame
{
    public class CameraFollow : MonoBehaviour
    {
        public GameManager gm;
        public float cameraSpeed = 10;
        public bool isCameraMoving;

        private void Start()
        {
        }

        private void Update()
        {
            if (gm.isGameOver)
                return;

            if (isCameraMoving)
            {
                transform.position = new Vector3(transform.position.x,
                    transform.position.y + Time.deltaTime * cameraSpeed, transform.position.z);
            }
        }

        public void IncreaseSpeed()
        {
            cameraSpeed += 0.04f;
            BallScript.instance.jumpSpeed += 0.08f;
        }
    }
}
