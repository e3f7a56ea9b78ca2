using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Casts skills from pSkills when their hotkey is pressed and the mana bar in mb covers the cost.
/// </summary>
public class bossAbilities : MonoBehaviour
{
    public List<Skills> pSkills = new List<Skills>();
    public float fireBallSpeed = 5f;
    public float chargeSpeed = 3f;
    public float explosionRadius = 5f;
    public float explosionPower = 10f;
    public Slider mb;
    private CircleCollider2D col2d;
    Vector3 chargeTarget;

    // Start is called before the first frame update
    void Start()
    {
        col2d = this.GetComponent<CircleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        for(var i = 0; i < pSkills.Count; i++)
        {
            // Mana is checked and spent per skill in list order, so skills pressed in the same
            // frame each cast while mana lasts.
            if(Input.GetKeyDown(pSkills[i].hotkey) && pSkills[i].manaCost <= mb.value)
            {
                   mb.value -= pSkills[i].manaCost;
                Vector3 pos = Input.mousePosition;
                // With z at 0 the screen point maps onto the camera's own plane, so z is cleared
                // again afterwards to keep targets on the 2D plane.
                pos.z = 0;
                pos = Camera.main.ScreenToWorldPoint(pos);
                pos.z = 0;
                // Every cast overwrites chargeTarget, so a charge still running steers toward the
                // newest click.
                chargeTarget = pos;
                pSkills[i].skillTarget=pos;
                skillsControl(pSkills[i].hotkey, pSkills[i].skillPrefab, pos);
            }
        }
        
    }

    /// <summary>
    /// The effect is chosen by hotkey, not by asset; other keys reach default after mana was
    /// already spent.
    /// </summary>
    private void skillsControl(KeyCode key, GameObject prefab, Vector3 target)
    {
        GameObject skillBall;

        switch (key)
        {
            // Skill Q
            case KeyCode.Q:
                // Get Clicked point - CurrentPos between two point, multiply fireball speed, then add velocity.
                skillBall = Instantiate(prefab, transform.position + (target - transform.position).normalized * 2f, Quaternion.identity);
                // Impulse grows with click distance: a click 4 units away with fireBallSpeed 5
                // gives 20.
                skillBall.GetComponent<Rigidbody2D>().AddForce((target - transform.position) * fireBallSpeed, ForceMode2D.Impulse);
                Destroy(skillBall, 5f);
                break;
            // Skill E
            case KeyCode.E:
                // Creating Overlapcircle
                Vector2 cursorPos;
                cursorPos.x = target.x;
                cursorPos.y = target.y;
                Collider2D[] cols2d = Physics2D.OverlapCircleAll(cursorPos, explosionRadius);
                foreach (Collider2D col in cols2d)
                {
                    Rigidbody2D rb2d = col.GetComponent<Rigidbody2D>();
                    Vector2 directionVec;
                    directionVec.x = col.transform.position.x;
                    directionVec.y = col.transform.position.y;
                    // The push grows with distance from the centre: at 3 units with explosionPower
                    // 10 the impulse is 30. The radius check uses transform positions, so
                    // colliders whose centre lies outside get no push.
                    directionVec = directionVec - cursorPos;
                    
                    // Adding force within circle
                    if (rb2d != null)
                    {
                        // If object within explosion radius
                        if(directionVec.magnitude <= explosionRadius)
                        rb2d.AddForce(explosionPower * directionVec, ForceMode2D.Impulse);
                    }
                }

                // Instantiate explosion effect on target position, destroy after 5 seconds.
                skillBall = Instantiate(prefab, target, Quaternion.identity);
                Destroy(skillBall, 5f);
                break;           
            // Skill Space
            case KeyCode.Space:
                // Started by name, so it can only be stopped by the same string. Layer 8 and the
                // collider stay on until the charge arrives.
                StartCoroutine("charge");
                gameObject.layer = 8;
                col2d.enabled = true;
                break;

            default:
                break;
        }
    }

    // Break into "frame time"
    IEnumerator charge() {
        // Steps by the frame's deltaTime once per frame, so it moves chargeSpeed units per second.
        while (Vector3.Distance(this.transform.position, chargeTarget) > 0.001f) {
            float step = chargeSpeed * Time.deltaTime; 
            transform.position = Vector3.MoveTowards(transform.position, chargeTarget, step);
            yield return null;
        }
        col2d.enabled = false;
        gameObject.layer = 0;
    }
}
