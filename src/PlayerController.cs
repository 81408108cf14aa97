/*
 * Carries out the player's attacks. A forward raycast hurts a beast or wears down a resource, and
 * a used-up resource becomes inventory items. The bow spawns a held arrow that a coroutine
 * launches once drawTime has passed. Damage comes from the inventory's first Weapon, read whenever
 * addItemsInventory runs, and Inst points at the last PlayerController to wake.
 */
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public static PlayerController Inst;

    public bool building;
    public GameObject arrowPrefab;
    public float arrowSpeed = 60;
    public float drawTime = 0.2f;
    public float attackDistance = 3;
    public float handDamage = 10;
    public float damage;

    private GameObject arrow;
    private InventoryController inventory;

    void Awake()
    {
        // It is set in Awake so that other scripts can already use it in their Start.
        Inst = this;
    }

    void Start()
    {
        inventory = GameObject.FindGameObjectWithTag("Inventory").GetComponent<InventoryController>();
        addItemsInventory();
    }

    public void CancelButt()
    {
        building = false;
    }

    // The nocked arrow is held still until CorouBowAttack looses it.
    public void BowAttack()
    {
        // The arrow spawns two units ahead along the player's facing, with the player's rotation.
        arrow = Instantiate(arrowPrefab, transform.position + transform.forward * 2, transform.rotation);
        arrow.GetComponent<Rigidbody>().isKinematic = true;
    }

    public void CorouBowAttack()
    {
        // BowAttack must come first; the coroutine launches whichever arrow the field holds once
        // drawTime has passed.
        StartCoroutine(ShootArrow());
    }

    IEnumerator ShootArrow()
    {
        yield return new WaitForSeconds(drawTime);
        Rigidbody arrRb = arrow.GetComponent<Rigidbody>();
        arrRb.isKinematic = false;
        arrRb.velocity = transform.forward * arrowSpeed;
    }

    /// <summary>
    /// A used-up resource gives resCount of each of its items and is removed.
    /// </summary>
    public void ShowAttack()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, attackDistance))
        {
            BeastController beast = hit.collider.GetComponent<BeastController>();
            ResourceController res = hit.collider.GetComponent<ResourceController>();
            // A beast is checked first, so a collider that has both components only loses beast
            // hp.
            if (beast)
            {
                beast.currHp -= damage;
            }
            else if (res)
            {
                res.resHealth -= damage;
                if (res.resHealth <= 0)
                {
                    foreach (Item item in res.items)
                    {
                        // For example, resCount 3 with one Wood item calls AddItem(1) three times,
                        // which stacks a single slot up to Wood x3 when no Wood was there before.
                        for (int i = 0; i < res.resCount; i++)
                        {
                            inventory.AddItem(item.itemId);
                        }
                    }
                    Destroy(res.gameObject);
                }
            }
        }
    }

    // The first Weapon in the inventory sets the damage, else the bare hand does.
    public void addItemsInventory()
    {
        damage = handDamage;
        foreach (Item item in inventory.Item)
        {
            if (item.itemType == Item.ItemType.Weapon)
            {
                damage = item.itemPower;
                break;
            }
        }
    }
}
