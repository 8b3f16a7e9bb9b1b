/// <summary>
/// "006shopInterface": the scene that the old main menu's shop button (mainInterfaceUI) and the older shop
/// screens' back buttons (fashionInterfaceUI, sceneInterfaceUI, toolInterfaceUI, secretStoreInterfaceUI)
/// load. No script of the game runs in it or finds anything in it, so it holds nothing.
/// </summary>
static class ShopInterface
{
    [Scene("006shopInterface")]
    static void Scene() { }
}
