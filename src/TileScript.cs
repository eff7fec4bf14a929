using UnityEngine;

/// <summary>
/// One tile of a tile block. Black tiles are numbered in play order by ScriptPool.SetNextNumber; a
/// big tile is black and has one child with a BoxCollider2D for each segment.
/// </summary>
public class TileScript : MonoBehaviour
{
    public bool isBlack;
    public bool isBigTile;
    public bool isCollectible;
    public bool killed;
    public int nextScoreNumber;

    private Color startColor;
    private Sprite startSprite;

    private void Awake()
    {
        startColor = GetComponent<SpriteRenderer>().color;
        startSprite = GetComponent<SpriteRenderer>().sprite;
    }

    /// <summary>
    /// A block taken again from the pool starts as new: untapped, in its own colour and with every
    /// segment's collider enabled.
    /// </summary>
    private void OnEnable()
    {
        killed = false;
        GetComponent<SpriteRenderer>().color = startColor;
        GetComponent<SpriteRenderer>().sprite = startSprite;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<BoxCollider2D>().enabled = true;
        }
        GameManager.OnIncrement += MoveUpOneNumber;
    }

    private void OnDisable()
    {
        GameManager.OnIncrement -= MoveUpOneNumber;
    }

    /// <summary>
    /// Each further segment of a held big tile scores a point, so the black tiles ahead move up by
    /// one to stay in turn.
    /// </summary>
    private void MoveUpOneNumber()
    {
        if (isBlack && !killed && nextScoreNumber > GameManager.instance.CurrentScore)
        {
            nextScoreNumber++;
        }
    }

    /// <summary>
    /// A black tile whose top edge passes the bottom of the screen untapped ends the run.
    /// </summary>
    private void Update()
    {
        if (!isBlack || killed || GameManager.instance.isGameOver)
            return;

        float screenBottom = Camera.main.transform.position.y - Camera.main.orthographicSize;
        if (transform.position.y + transform.lossyScale.y / 2 < screenBottom)
        {
            GameManager.instance.GameOver(gameObject);
        }
    }

    public void RightTap()
    {
        killed = true;
        GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        GameManager.instance.AddScore(transform);
        ScriptPool.instance.Kill();
    }

    public void WrongTap()
    {
        GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
        EndRun();
    }

    public void ClickOnCollectible()
    {
        killed = true;
        GetComponent<SpriteRenderer>().sprite = GameManager.instance.normalSprite;
    }

    public void BigTileRightTap()
    {
        ScriptPool.instance.Kill();
    }

    public void BigTileWrongTile()
    {
        EndRun();
    }

    public void BigTileKill()
    {
        killed = true;
        GameManager.instance.bigTileTapObject.SetActive(false);
    }

    private void EndRun()
    {
        SoundManager.instance.PlayThisSound(SoundManager.instance.wrongTap);
        GameManager.instance.GameOver();
    }
}
