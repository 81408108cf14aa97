/*
 * Drives combat end to end in level 1: the shared Shoot helper nocks and releases an arrow through
 * two animator state behaviours, and the tests check what the arrow does to a beast, a wall and
 * open space, and what a melee attack does to a beast and a tree.
 */
using UnityEngine;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// Spawns the spawner's first beast prefab on the z axis so it sits straight ahead of the shot
    /// and the attack.
    /// </summary>
    static GameObject Beast(float z) =>
        Object.Instantiate(Play.Get<SpawnController>("Spawner").beastPrefab[0], new Vector3(0, 0, z), Quaternion.identity);

    static GameObject Shoot()
    {
        // No animator or state info is supplied, so only the behaviour's own logic runs; it leaves
        // an object named Arrow that is held kinematic until released.
        new Arrow().OnStateEnter(null, default, 0);
        GameObject arrow = GameObject.Find("Arrow");
        Assert.True(arrow.GetComponent<Rigidbody>().isKinematic);
        new ArrowEnd().OnStateEnter(null, default, 0);
        return arrow;
    }

    [Fact]
    public void ArrowHitsABeastSticksInAWallAndIsRemovedFarAway()
    {
        Play.Level(1);
        GameObject beast = Beast(10);
        GameObject arrow = Shoot();
        FrameRunner.Run(1);
        // A beast starts at 100 hp (see the attack test), so one arrow hit costs 25 and consumes
        // the arrow.
        Assert.Equal(75, beast.GetComponent<BeastController>().currHp);
        Assert.False(arrow);

        Object.Destroy(beast);
        GameObject wall = new GameObject("Wall");
        wall.transform.position = new Vector3(0, 1, 10);
        wall.AddComponent<BoxCollider>();
        arrow = Shoot();
        // The arrow stops in the wall and turns kinematic, resting between z 9 and the wall's face
        // at 10; two more seconds remove it.
        FrameRunner.Run(14);
        Assert.True(arrow.GetComponent<Rigidbody>().isKinematic);
        Assert.InRange(arrow.transform.position.z, 9, 10);
        FrameRunner.Run(2);
        Assert.False(arrow);

        new Arrow().OnStateEnter(null, default, 0);
        arrow = GameObject.Find("Arrow");
        // Far behind the player, at z -160, a free arrow is removed on the next frame.
        arrow.transform.position = new Vector3(0, 1, -160);
        FrameRunner.Frame(Scenes.Frame);
        Assert.False(arrow);
    }

    [Fact]
    public void AttackHitsWhatIsAheadWithinReach()
    {
        Play.Level(1);
        test button = Play.Get<test>("AttackButton");
        BeastController beast = Beast(5).GetComponent<BeastController>();
        button.Attack();
        // At z 5 the beast is out of reach; at z 2, one attack event takes 10 hp.
        Assert.Equal(100, beast.currHp);
        beast.transform.position = new Vector3(0, 0, 2);
        new AttackEventStart().OnStateEnter(null, default, 0);
        Assert.Equal(90, beast.currHp);

        ResourceController tree = Play.Get<ResourceController>("Tree");
        PlayerController.Inst.transform.rotation = Quaternion.Euler(0, 180, 0);
        // The tree starts at 100 health and each hit takes 10, so nine hits leave 10 and the tenth
        // removes it, dropping its resCount of Wood into slot 0.
        for (int i = 0; i < 9; i++) button.Attack();
        Assert.Equal(10, tree.resHealth);
        button.Attack();
        Assert.False(tree);
        InventoryController inventory = Play.Inventory();
        Assert.Equal("Wood", inventory.Item[0].itemName);
        Assert.Equal(tree.resCount, inventory.Item[0].itemValue);
    }
}
