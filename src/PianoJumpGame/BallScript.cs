/*
 * Turns the player's taps into jumps up the ledges. A tap on the side of the next unclaimed ledge
 * is queued in inputList, and JumpNow lerps the ball toward the ledge for the front entry. A wrong
 * side, or dropping below the camera, starts the fall and game over. On landing, FinishedJumping
 * drops the front entries of inputList, ledgePos and spawnedLedges together and chains the next
 * queued jump, while moving keeps two jumps from running at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PianoJumpGame
{
    public class BallScript : MonoBehaviour
    {
        public static BallScript instance;

        private int currentLedgeNum;

        private bool moving;
        /// <summary>
        /// Holds the side (0 left, 1 right) of each accepted tap not yet landed; its count is also
        /// the index into ledgePos of the ledge the next tap must match.
        /// </summary>
        private List<int> inputList = new List<int>();

        private float lastYPos = 0.413f;
        private float touchTimer;

        private Vector2 targetPos;
        public float jumpSpeed = 10;

        private void Start()
        {
            instance = this;
        }

        private void Update()
        {
            if (GameManager.instance.isGameOver)
                return;

            // A tap past the ledges spawned so far has no ledge to check and is ignored.
            if (Input.GetMouseButtonDown(0) && inputList.Count < LedgeSpawner.instance.ledgePos.Count)
            {
                float xPos = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;

                // Anything left of world x 0 counts as the left column, matching the spawner's
                // -1.1 and 1.1 positions.
                if (xPos < 0)
                {
                    if (LedgeSpawner.instance.ledgePos[inputList.Count] == 0)
                    {
                        inputList.Add(0);
                        JumpNow();
                    }
                    else
                    {
                        moving = true;
                        StartCoroutine(GameOverBallFall());
                    }
                }
                else
                {
                    if (LedgeSpawner.instance.ledgePos[inputList.Count] == 1)
                    {
                        inputList.Add(1);
                        JumpNow();
                    }
                    else
                    {
                        moving = true;
                        StartCoroutine(GameOverBallFall());
                    }
                }
            }

            if (transform.position.y < Camera.main.transform.position.y - 5.5f)
            {
                StartCoroutine(GameOverBallFall());
            }
        }

        /// <summary>
        /// Starts the camera on the first correct tap and speeds up both camera and ball on each
        /// jump: a tap made mid-jump only queues, and the speed rises when FinishedJumping starts it.
        /// </summary>
        private void JumpNow()
        {
            if (!Camera.main.GetComponent<CameraFollow>().isCameraMoving)
            {
                Camera.main.GetComponent<CameraFollow>().isCameraMoving = true;
            }

            if (!moving)
                Camera.main.GetComponent<CameraFollow>().IncreaseSpeed();

            float xPos = 0f;
            if (inputList[0] == 0)
            {
                xPos = -1.1f;
            }
            else
            {
                xPos = 1.1f;
            }

            // Each landing raises lastYPos by one, so targets run 1.413, then 2.413, and so on,
            // one unit above the last landing.
            targetPos = new Vector2(xPos, lastYPos + 1f);

            StartCoroutine(MoveToTheLedge());
        }

        IEnumerator MoveToTheLedge()
        {
            // A call while a jump is running does nothing; the tap stays in inputList and
            // FinishedJumping starts it later.
            if (!moving)
            {
                GameManager.instance.AddScore();
                SoundManager.instance.PlayNextNote();
                moving = true;
                while (Vector2.Distance(transform.position, targetPos) >= 0.1f)
                {
                    if (!moving || GameManager.instance.isGameOver)
                        break;

                    // Each frame covers a fixed share, jumpSpeed times fixedDeltaTime, of the
                    // remaining distance. The loop stops within 0.1 units, and the snap below
                    // completes the move.
                    transform.position = Vector2.Lerp(transform.position,
                        targetPos, jumpSpeed * Time.fixedDeltaTime);

                    yield return null;
                }
                // A game over mid-jump leaves the ball to fall from where it is.
                if (GameManager.instance.isGameOver)
                    yield break;
                transform.position = targetPos;

                FinishedJumping(targetPos);
                yield return null;
            }
            else
            {
                yield return null;
            }
        }

        private void FinishedJumping(Vector2 targetPos)
        {
            if (GameManager.instance.isGameOver)
            {
                return;
            }
            lastYPos += 1;
            moving = false;
            transform.position = targetPos;
            // Removing the front of inputList and ledgePos together keeps
            // ledgePos[inputList.Count] pointing at the next ledge still to match.
            inputList.RemoveAt(0);
            // The lowest ledge, one below the landing, sinks away; once its animation returns it
            // to the pool, the pool spawns a new ledge at the top.
            LedgeSpawner.instance.spawnedLedges[0].GetComponent<LedgeScript>().DestroyLedge();
            LedgeSpawner.instance.spawnedLedges.RemoveAt(0);
            LedgeSpawner.instance.ledgePos.RemoveAt(0);
            if (inputList.Count > 0)
            {
                JumpNow();
            }
        }

        private IEnumerator GameOverBallFall()
        {
            GameManager.instance.isGameOver = true;
            moving = true;
            SoundManager.instance.PlayThisSound(SoundManager.instance.wrongTap);
            float tempTimer = 2f;
            // The fall moves at 8 units per second toward a point 12 below. It reaches that point
            // after 1.5 seconds and rests there until the two-second timer ends and the game-over
            // panel appears.
            float gameOverYPos = transform.position.y - 12f;
            while (tempTimer > 0)
            {
                tempTimer -= Time.deltaTime;
                transform.position = Vector2.MoveTowards(transform.position,
                    new Vector2(transform.position.x, gameOverYPos), 8 * Time.deltaTime);
                yield return null;
            }

            GameOverCall();
            yield return null;
        }

        private void GameOverCall()
        {
            GameManager.instance.GameOverCallBack();
        }
    }
}
