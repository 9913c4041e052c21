/*
 * Picks the player's sprite each frame: idle when no WASD key is held, otherwise the action sprite
 * while PlayerMovement reports doing, or walk frames alternating on animationprogress.
 */
using UnityEngine;

public class spritechange : MonoBehaviour
{
    public Sprite spriteidle;
    public Sprite spritewalk1;
    public Sprite spritewalk2;
    public Sprite spriteaction;
    private float animationprogress;
    public float animationspeed = 0.01f;
    public float animationcap = 1f;
    private SpriteRenderer spriteRenderer;
    private bool action;
    private PlayerMovement pm;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        pm = GetComponent<PlayerMovement>();
        // Keeps a sprite already set on the renderer, so idle is only a fallback.
        if(spriteRenderer.sprite == null)
        {
        spriteRenderer.sprite = spriteidle;
        }
    }

    // Update is called once per frame
    void Update()
    {
        action = pm.doing;
        if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D))
        {
            Walking();
        }
        else{
            spriteRenderer.sprite = spriteidle;
        }
    }

    void Walking()
    {
        // Progress grows by animationspeed per walking frame and holds its value when idle. With
        // 0.01 and cap 1, walk2 shows for about 100 frames and walk1 until progress passes 2, then
        // it resets to 0.
        animationprogress += animationspeed;
        if(action != true && animationprogress > animationcap)
        {
            spriteRenderer.sprite = spritewalk1;
            if(animationprogress > animationcap *2)
            {
            animationprogress = 0;
            }
        }
        else if(action != true)
        {
            spriteRenderer.sprite = spritewalk2;
        }
        else
        {
            // PlayerMovement reports doing for the frames of an action.
            spriteRenderer.sprite = spriteaction;
        }
    }

}
