/*
 * Animates a pooled ledge leaving play and readies it for reuse. DestroyLedge runs a one-second
 * coroutine that sinks, shrinks and fades the ledge, then hands it to the pool's Kill; the
 * deactivation there triggers OnDisable, which restores full alpha and the scale captured in
 * OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LedgeScript : MonoBehaviour
{
    private Vector2 defaultScale;

    private void OnEnable()
    {
        defaultScale = transform.localScale;
    }

    private void OnDisable()
    {
        var tempColor = GetComponent<SpriteRenderer>().color;
        GetComponent<SpriteRenderer>().color = new Color(tempColor.r,
            tempColor.g, tempColor.b, 1);
        transform.localScale = defaultScale;
    }

    public void DestroyLedge()
    {
        StartCoroutine(DestroyingLedge());
    }

    private IEnumerator DestroyingLedge()
    {
        float timer = 1f;
        Color color = GetComponent<SpriteRenderer>().color;


        while (timer >= 0)
        {
            timer -= Time.deltaTime;
            transform.position = new Vector2(transform.position.x,
                transform.position.y - (Time.deltaTime * 2));
            transform.localScale = new Vector2(transform.localScale.x - (Time.deltaTime / 5),
                transform.localScale.y - (Time.deltaTime / 10));
            // Each frame keeps (1 - deltaTime) of the alpha, so at 60 fps about 0.36 of the
            // starting alpha remains when the ledge is pooled.
            color = Color.Lerp(color, new Color(color.r, color.g, color.b, 0), Time.deltaTime);
            GetComponent<SpriteRenderer>().color = color;
            yield return null;
        }

        PianoJumpGame.ScriptPool.instance.Kill(gameObject);
        yield return null;
    }
}
