/*
 * Pooled spinning axe projectile: each enable picks up damage from the object named CedarSawyer's
 * level, lowered while it is frostbitten, then it hits the Player on contact and switches itself
 * off after three seconds.
 */
using UnityEngine;

public class Enemy2Axe : MonoBehaviour
{
    public float attackpower;
	private float newattackpower;
	private GameObject parentenemy;
	public GameObject axeanim;
	private PlayerSkill skill;
	void Awake()
	{
		skill = GameObject.FindGameObjectWithTag("SkillManager").GetComponent<PlayerSkill>();
	}
	void OnEnable() //새로 풀링 받았을 때, 한번만 일어나는 이벤트
    {
		// Each enable schedules its own deactivation, so every reuse lives three seconds.
		Invoke("Vanish",3f);
		parentenemy= GameObject.Find("CedarSawyer");
		// With no CedarSawyer found, newattackpower keeps its previous value.
		if(parentenemy!=null && parentenemy.GetComponent<Enemy2Behav>().frostbitten)
		{
			// Level 2, icetree[3] 1: attackpower × 1.4 × 0.92.
			newattackpower = attackpower*(1+(parentenemy.GetComponent<Enemy2Behav>().enemylevel*0.2f))*(1-(skill.icetree[3]*0.08f));
		}
		else if (parentenemy!=null && parentenemy.GetComponent<Enemy2Behav>().frostbitten == false)
		{
			newattackpower = attackpower*(1+(parentenemy.GetComponent<Enemy2Behav>().enemylevel*0.2f));
		}
	}
	void FixedUpdate()
	{
		axeanim.transform.Rotate(Vector3.forward*20f);
	}
    void Vanish()
	{
		gameObject.SetActive(false);
	}
	void OnTriggerEnter2D(Collider2D obj) //A 범위 안에 B라는 오브젝트가 있는 경우
    {
	   if(obj.gameObject.tag =="Player")
       {
		   PlayerStat playerstat = obj.gameObject.GetComponent<PlayerStat>();
		   // Uses damage fixed at enable time.
		   playerstat.getdamaged(newattackpower);
	   }
	}
}
