/*
 * Alternates a monster's walk sprites on a per-frame countdown unless idling; Halt shows the idle
 * sprite and Proceed resumes walking.
 */
using UnityEngine;

public class MonsterSpriteSwapper : MonoBehaviour
{
    public bool idling;
    public SpriteRenderer spriterenderer;
    public Sprite idle;
    public Sprite walk1;
    public Sprite walk2;
    public float StepTime;
    public float TimeToStep;
    // Start is called before the first frame update
    void Start()
    {
        spriterenderer = gameObject.GetComponent<SpriteRenderer>();
        StepTime = TimeToStep;
    }

    // Update is called once per frame
    void Update()
    {
        if(!idling)
        {
            // StepTime falls 0.01 per frame from TimeToStep to -TimeToStep. With TimeToStep 1,
            // walk2 shows for about 100 frames, then walk1 for about 100, then the cycle restarts.
            StepTime += -0.01f;
            if(StepTime == 0f || StepTime < 0f)
            {
                if(spriterenderer.sprite == walk2)
                {
                    spriterenderer.sprite = walk1;
                }
            }
            else
            {
                spriterenderer.sprite = walk2;
            }
            if(StepTime < -1f*TimeToStep)
            {
                StepTime = TimeToStep;
            }
        }
    }

    void Halt()
    {
        idling = true;
        spriterenderer.sprite = idle;
        // Resets the countdown so walking restarts at walk2.
        StepTime = TimeToStep;
    }

    void Proceed()
    {
        idling = false;
    }
}
