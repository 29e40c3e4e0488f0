/*
 * Moves the object at a fixed velocity from startPosition toward endPosition, timed to take about
 * 0.6 seconds. When its x comes within 10 units of the target x, it destroys itself and deals 5
 * fire damage from hero to monster.
 */
using UnityEngine;

public class FireBallTest : MonoBehaviour 
{
    public Hero hero;
    public Monster monster;
    public Vector3 startPosition;                       //  起始位置

    public Vector3 endPosition;                         //  终点位置


    //--特效路径比例. 
    private float rateX;
    private float rateY;
	// Use this for initialization
	void Start () {
        Debug.Log("hero:" + hero + "monster:" + monster);
        // Velocity is distance divided by 0.6 s. For example, a 300-unit x gap gives 500 units per
        // second.
        rateX = (endPosition.x - startPosition.x) / 0.6f;
        rateY = (endPosition.y - startPosition.y) / 0.6f;
       
        if (beginAudio != null)
        {
            AudioManager.GetInstance().PlaySoundFx(beginAudio, 1f, true);
        }
    }
	
    public AudioClip beginAudio;
    public AudioClip playAuido;
    public AudioClip endAudio;

    // Update is called once per frame
	void Update () 
    {
        // Only x is compared; the ±10 window keeps a frame step from jumping past the target.
        if (transform.position.x-endPosition.x <= 10 && transform.position.x - endPosition.x >= -10)
        {
            NGUITools.Destroy(gameObject);
            monster.TakeMagicDamage(hero, 5, MagicType.eFire, EquipSlot.eMainHand, true, true);
        }
        else
        {
            transform.Translate(new Vector3(rateX, rateY, 0)*Time.deltaTime);
        }
        
    }
}
