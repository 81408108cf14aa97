using UnityEngine;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Level(int level)
    {
        Time.timeScale = 1;
        Scenes.Register();
        Application.LoadLevel(level);
        FrameRunner.Frame(Scenes.Frame);
    }

    public static UIController Game()
    {
        Level(1);
        return Get<UIController>("UI");
    }

    public static InventoryController Inventory() => GameObject.FindGameObjectWithTag("Inventory").GetComponent<InventoryController>();

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
