using UnityEngine;

public class KatonGoukakyuuNoJutsu : MonoBehaviour
{
    public Skills mySkill;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShootFireBall()
    {
        // Clones this whole object, this component included, and pushes it up-right with default
        // Force mode whatever the aim.
        GameObject fireBall = Instantiate(this.gameObject);
        fireBall.GetComponent<Rigidbody2D>().AddForce(Vector2.one * 3);
        Debug.Log("katon");
    }
}
