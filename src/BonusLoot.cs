/*
 * Collects a loot pickup when the player's bound or a ball touches it: SetDestroy pays out by loot
 * type and destroys the object, then a selection haptic plays.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;
public class BonusLoot : MonoBehaviour
{
    public bool b_EnterTriger;
    private enumLootType en_LootType;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        // A PlayerBound contact collects even when the flag is already set; the flag only stops a
        // ball from collecting twice.
        if (col.tag == "PlayerBound" || (col.tag == "Ball" && !b_EnterTriger))
        {
            b_EnterTriger = true;
            SetDestroy();
            MMVibrationManager.Haptic(HapticTypes.Selection, false, true, this);
        }
    }

    public void SetDestroy()
    {
        // Only TYPE_COIN pays anything, one coin plus iUpdateHut set to 1; any other type is
        // destroyed with no reward.
        switch (en_LootType)
        {
            case enumLootType.TYPE_COIN:
                SoundManager.instance.PlayBonus(enumSoundType.LOOT_COIN);
                GameParameter.instace.iCurentCoins += 1;
                GameParameter.instace.iUpdateHut = 1;
                break;
        }
        Destroy(gameObject);
    }
}
