/*
 * Sets the named Animator bool on the Player when the Player enters this trigger or when
 * StartFlash is called, then destroys this component so neither path fires again.
 */
using UnityEngine;

public class Flashes : MonoBehaviour
{
    private Animator anim;
    private GameObject hero;
    public string startConditionName;

	void Start()
    {
        hero = GameObject.FindWithTag("Player");
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            anim = other.transform.gameObject.GetComponent<Animator>();
            anim.SetBool(startConditionName, true);
            Destroy(GetComponent<Flashes>());
        }               
    }

    public void StartFlash()
    {
        anim = hero.GetComponent<Animator>();
        anim.SetBool(startConditionName, true);
        Destroy(GetComponent<Flashes>());
    }
}
