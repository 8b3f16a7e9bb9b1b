/*
 * Drives the main view's shops with scripted clicks and checks gold, power, diamonds, owned items
 * and payment orders on the live role, in the saved copy and, where the test asks, on the server.
 * Each test starts a new role through MainView. MainView makes payments answer unpaid and empties
 * PaySdk.Orders, so the order lists asserted belong to that test alone. Tests that switch payments
 * to paid switch them back, in a finally block where later steps could throw. A new role holds
 * 5000 gold: the scene-pack test spends a 5000 price down to 0, and the other gold figures follow
 * from that.
 */
using UnityEngine;
using Xunit;

/// <summary>The shops of the main view: outfits, the tool shop and its payments, gift packs, the adventure draw, scene packs.</summary>
public class ShopTests
{
    /// <summary>A first start up to the main view, the pay stand-in answering unpaid.</summary>
    static void MainView()
    {
        PaySdk.PayForTest(false);
        PaySdk.Orders.Clear();
        StartTests.Named("小明");
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so this is false both for a missing object and
    /// for a hidden one.
    /// </summary>
    static bool Shown(string path) { return GameObject.Find(path) != null; }

    [Fact]
    public void AnOutfitIsBoughtWithGoldWornAndSavedOnTheRole()
    {
        MainView();
        Play.Do("click Fashions");
        Play.Do("click 10106/buyBtnGameObject");
        // RechargeTip's sprite marks the gold shortfall for 10106. The order list checked after
        // the next purchase shows that no order was sent for it.
        Assert.Equal("jinbibuzuduihuan", GameObject.Find("RechargeTip").GetComponent<UISprite>().spriteName);
        Play.Do("click RechargeBtns1");
        Play.Do("click 10107/buyBtnGameObject");
        // Buying 10107 goes through PaySdk, and its id is the only recorded order. Because the
        // payment answers unpaid, the role gains no entity for it.
        Assert.Equal(new[] { "10107" }, PaySdk.Orders);
        Assert.False(Global.CurrentRole.Entitys.ContainsKey("10107"));
        // With payment answering paid, the same button grants 10107 with count "1" and shows its
        // wear checkbox. Payment is set back to unpaid straight afterwards, so later purchases in
        // this test are not paid.
        PaySdk.PayForTest(true);
        Play.Do("click 10107/buyBtnGameObject");
        PaySdk.PayForTest(false);
        Assert.Equal("1", Global.CurrentRole.Entitys["10107"]);
        Assert.True(Shown("10107/mUiCheckbox"));

        Play.Do("click 10101/buyBtnGameObject");
        // 10101 is bought with gold: 5000 less its price leaves 2000.
        Assert.Equal(2000, Global.CurrentRole.money);
        // Ticking the checkbox wears the item in slot "0", sets goldBuff to 1 and places its
        // animation under fashionAnimationTrans.
        Play.Do("click 10101/mUiCheckbox");
        Assert.Equal("10101", Global.CurrentRole.HoldEntitys["0"]);
        Assert.Equal(1, Global.goldBuff);
        Assert.Equal("10101", Global.HaveFashions["0"].ID);
        Assert.True(Shown("fashionAnimationTrans/HatAnimagtion"));
        Assert.NotNull(Global.AnimationPrefabsInScene["0"].GetComponent<AnimalTest>());

        Play.Do("click backBtnGameObject");
        Assert.True(Shown("mainviewPanel"));
        // The role read from DataSave must hold both the bought outfit and the worn one, so both
        // were persisted, not only kept in Global.CurrentRole.
        Role saved = DataSave.Instance.GetRole();
        Assert.Equal("1", saved.Entitys["10101"]);
        Assert.Equal("10101", saved.HoldEntitys["0"]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OpeningTheOutfitShopAgainKeepsTheWornOutfitsBonus()
    {
        MainView();
        Play.Do("click Fashions");
        Play.Do("click 10101/buyBtnGameObject");
        Play.Do("click 10101/mUiCheckbox");
        // Gold is raised so a second outfit can be bought. Buying 10106 must not replace the worn
        // 10101, and reopening the shop must keep goldBuff and isHat.
        Global.CurrentRole.money = 8000;
        Play.Do("click 10106/buyBtnGameObject");
        Play.Do("click backBtnGameObject");
        Play.Do("click Fashions");
        Assert.Equal(1, Global.goldBuff);
        Assert.True(Global.isHat);
        Assert.Equal("10101", Global.CurrentRole.HoldEntitys["0"]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheSideButtonsStepTheOutfitListARow()
    {
        MainView();
        // A fourth hat, one more than the list shows at once.
        Global.Fashions.Add("10102", new UiFashion { ID = "10102", AtlasName = "fashion", SpriteName = "10102", Price = "3000", Gold = "1", Life = "0", Slow = "0", Speed = "0", Description = "empty", Type = "0", Color = "2", AssetBundleName = "MaoZi.assetbundle", Diamond = "0" });
        Play.Do("click Fashions");
        Transform hats = GameObject.Find("hatPanel").transform;
        // One step moves hatPanel by 100 in y. The half-second wait lets the move finish before
        // the position is read.
        Play.Do("click RightBtnGameObject");
        Play.Do("wait 0.5");
        Assert.Equal(100f, hats.localPosition.y);
        Play.Do("click LeftBtnGameObject");
        Play.Do("wait 0.5");
        Assert.Equal(0f, hats.localPosition.y);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>The role as the server stand-in holds it.</summary>
    static Role OnServer()
    {
        Role role = null;
        // LoadRoleById answers through a callback, and Server.Until waits until that callback has
        // set role. The returned role is therefore the server's answer, not the local copy.
        GameObject.Find("Main Camera2").GetComponent<GlobalMethod>().LoadRoleById(Global.CurrentRole._id, r => role = r);
        Server.Until(() => role != null);
        return role;
    }

    [Fact]
    public void TheToolShopChangesDiamondsForGoldOnTheServerAndSendsPaymentsThatStayUnpaid()
    {
        MainView();
        Role seeded = null;
        // Gives the role 30 diamonds on the server first and waits for the callback. The local
        // copy is then set to the same 30, so both agree.
        GameObject.Find("Main Camera2").GetComponent<GlobalMethod>().SaveDiamond(new SaveGoldConfig { RoleId = Global.CurrentRole._id, Num = 30 }, r => seeded = r);
        Server.Until(() => seeded != null);
        Global.CurrentRole.DiamondNum = 30;

        Play.Do("click btnLottery");
        Assert.Same(GameObject.Find("mainView_008_panel_gold(Clone)").GetComponent<mainView_008_panel_tool>(), mainView_008_panel_tool.Instance);
        // While payments answer unpaid, the gift pack, a power purchase and a money purchase each
        // send one order, in that order. Power stays at a new role's 15, diamonds stay at 30, and
        // no Gift key is stored.
        Play.Do("click 30000824934006/BuyBtn");
        Play.Do("click PowerCheckbox");
        Play.Do("click PowerBtnGameObjects0");
        Play.Do("click PowerObjects1");
        Play.Do("click RmbUiCheckbox");
        Play.Do("click Rmb10BtnGameObject");
        Play.Do("click RmbWinCommitBtnGameObject");
        Assert.Equal(new[] { "30000824934006", "3", "30000824934007" }, PaySdk.Orders);
        Assert.Equal(15, Global.CurrentRole.power);
        Assert.Equal(30, Global.CurrentRole.DiamondNum);
        Assert.False(PlayerPrefs.HasKey("Gift"));

        Play.Do("wait 2");
        // Exchanging diamonds for gold takes diamonds from 30 to 20 and gold from 5000 to 15000.
        // Both the drawn figures and the server show this.
        Play.Do("click GoldUiCheckbox");
        Play.Do("click Gold50BtnGameObject");
        Play.Do("click GoldWinCommitBtnGameObject");
        Assert.Equal("15000", StartTests.Figure("GoldNum"));
        Assert.Equal("20", StartTests.Figure("DiamondStringToNumimage"));
        Role server = OnServer();
        Assert.Equal(15000, server.money);
        Assert.Equal(20, server.DiamondNum);
        Assert.Equal(15000, DataSave.Instance.GetRole().money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PaidPowerGoldAndTheGoldPackGrantWhatTheCodeSays()
    {
        MainView();
        // The finally block sets payments back to unpaid even when an assertion fails, so no later
        // test starts paid.
        PaySdk.PayForTest(true);
        try
        {
            Play.Do("click btnAddPower");
            Play.Do("click PowerBtnGameObjects1");
            Play.Do("click PowerObjects1");
            // A paid power purchase takes power from 15 to 21 and closes PowerObjects0.
            Assert.Equal(21, Global.CurrentRole.power);
            Assert.False(Shown("PowerObjects0"));

            Play.Do("click GiftCheckbox");
            Play.Do("click 30000824934014/BuyBtn");
            // Pack 30000824934014 adds 350000 to the starting 5000. Unlike pack 30000824934006, it
            // stores no Gift key.
            Assert.Equal(355000, Global.CurrentRole.money);
            Assert.False(PlayerPrefs.HasKey("Gift"));

            Play.Do("click btnAddGold");
            // btnAddGold adds another 150000, reaching 505000, and the server and the saved role
            // hold the same.
            Assert.Equal(505000, Global.CurrentRole.money);
            Assert.Equal(505000, OnServer().money);
            Role saved = DataSave.Instance.GetRole();
            Assert.Equal(505000, saved.money);
            Assert.Equal(21, saved.power);
            Assert.Empty(Engine.Errors);
        }
        finally { PaySdk.PayForTest(false); }
    }

    [Fact]
    public void APaidGiftPackAddsItsGoldStaysBoughtAndMakesThePowerUpsFree()
    {
        MainView();
        PaySdk.PayForTest(true);
        try
        {
            Play.Do("click btnLottery");
            Play.Do("click 30000824934006/BuyBtn");
        }
        finally { PaySdk.PayForTest(false); }
        // The paid pack adds 5000 to the starting 5000 and stores its id under Gift. When the shop
        // is reopened its buy button is disabled.
        Assert.Equal(10000, Global.CurrentRole.money);
        Assert.Equal("30000824934006", PlayerPrefs.GetString("Gift"));
        Play.Do("click btnToolBack");
        Play.Do("click btnLottery");
        Assert.False(GameObject.Find("30000824934006/BuyBtn").GetComponent<UIImageButton>().isEnabled);

        PlayerPrefs.SetInt("firstloading", 1);
        // After the restart the start flow reaches 005buyAction, where the free tag shows.
        // Although actionGold is above zero, buying and starting leaves gold at 10000.
        Play.Restart();
        Play.Do("click btnMainViewStart");
        Play.Do("click btnStartNext");
        Assert.Equal("scene 005buyAction\n", Play.Do("click nextBtnGameObject"));
        Assert.True(Shown("Ui_Manager/isFreeTag"));
        Assert.True(Global.actionGold > 0);
        Play.Do("click buyNstartBtnGameObject");
        Assert.Equal(10000, Global.CurrentRole.money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnAdventureDrawCostsGoldAndGivesThePrizeItShowsWhileTooLittleGoldIsRefused()
    {
        MainView();
        Play.Do("click Risks");
        // BtnReward0 draws one prize shown in Reward_Item. Its Cost text is the amount, and an
        // active goldAnimation marks a gold prize. The draw costs 2000, so a gold prize of 4000
        // leaves 7000 gold and 15 power. A power prize leaves 3000 gold and adds its amount to 15
        // power.
        Play.Do("click BtnReward0");
        Reward prize = GameObject.Find("Reward_Item").GetComponent<Reward>();
        int amount = int.Parse(prize.Cost.text);
        bool gold = prize.goldAnimation.activeSelf;
        Assert.Equal(gold ? 3000 + amount : 3000, Global.CurrentRole.money);
        Assert.Equal(gold ? 15 : 15 + amount, Global.CurrentRole.power);
        Assert.Equal(Global.CurrentRole.money, DataSave.Instance.GetRole().money);

        Play.Do("click Result_UI");
        int money = Global.CurrentRole.money;
        // The test expects BtnReward1 to be refused here: NotEnoughGold opens and gold is
        // unchanged. BtnBuyOrNot0 then opens the gold panel.
        Play.Do("click BtnReward1");
        Assert.True(Shown("NotEnoughGold"));
        Assert.Equal(money, Global.CurrentRole.money);
        Play.Do("click BtnBuyOrNot0");
        Assert.True(Shown("mainView_008_panel_gold(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TenDrawsGiveTheirPrizesWithTheOddsOfTheTable()
    {
        MainView();
        // Enough gold for 150 draws at 18000 each, 2,700,000 in all.
        Global.CurrentRole.money = 10000000;
        Play.Do("click Risks");
        string[] rows = { "金币1000", "金币2000", "金币4000", "金币8000", "金币15000", "体力1", "体力2", "体力4", "体力8" };
        float[] odds = { .30f, .20f, .12f, .06f, .02f, .15f, .08f, .05f, .02f };
        int[] count = new int[rows.Length];
        int gold = 0, power = 0;
        for (int i = 0; i < 150; i++)
        {
            // Each BtnReward1 click fills GridTransform1 with ten prizes without showing
            // Reward_Item, so 150 clicks give 1500 prizes.
            UICamera.Click(GameObject.Find("BtnReward1"));
            Assert.False(Shown("Reward_Item"));
            foreach (Reward r in GameObject.Find("GridTransform1").GetComponentsInChildren<Reward>())
            {
                // A prize's key is its icon sprite name followed by its cost text. A pair missing
                // from rows makes IndexOf return -1, and count[-1] throws, which fails the test.
                count[System.Array.IndexOf(rows, r.IconName.spriteName + r.Cost.text)]++;
                if (r.goldAnimation.activeSelf) gold += int.Parse(r.Cost.text); else power += int.Parse(r.Cost.text);
            }
            UICamera.Click(GameObject.Find("Result_UI"));
        }
        Engine.Run(0.5f);
        // Each row's share of the 1500 prizes must lie within 0.04 of its odds, and the odds add
        // up to 1. For example, the first row needs 390 to 510 hits.
        for (int i = 0; i < rows.Length; i++) Assert.InRange(count[i] / 1500f, odds[i] - .04f, odds[i] + .04f);
        // Gold ends at the start less 150 × 18000 plus every gold prize. Power ends at 15 plus
        // every power prize.
        Assert.Equal(10000000 + gold - 150 * 18000, Global.CurrentRole.money);
        Assert.Equal(15 + power, Global.CurrentRole.power);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AScenePackIsBoughtWithItsPriceOrTheRechargeWindowOpens()
    {
        MainView();
        Play.Do("click Scenes");
        Play.Do("click 2/btn_buy");
        // The confirmation shows a price of 5000. Confirming spends all of a new role's gold,
        // marks 0, 1 and 2 under key "1" of completeList, saves the role and removes the buy
        // button.
        Assert.Equal("5000", StartTests.Figure("MStringToNumimage"));
        Play.Do("click YesNObjects0");
        Assert.Equal(0, Global.CurrentRole.money);
        Assert.Equal(new[] { 0, 1, 2 }, Global.CurrentRole.completeList["1"]);
        Assert.Equal(0, DataSave.Instance.GetRole().money);
        Assert.False(Shown("2/btn_buy"));

        // Opened again, the list moves up a cell to the first pack not finished.
        Play.Do("click btnStartBack");
        Play.Do("click Scenes");
        Play.Do("wait 1");
        Assert.False(Shown("2/btn_buy"));
        // The one-second wait lets the list reach y 150, which is compared to one decimal place.
        Assert.Equal(150, GameObject.Find("targetGO").transform.localPosition.y, 1);
        // With no gold left, pack 3 opens RechargeWindows instead, and RechargeBtns0 leads to the
        // gold panel without spending any gold.
        Play.Do("click 3/btn_buy");
        Play.Do("click YesNObjects0");
        Assert.True(Shown("RechargeWindows"));
        Play.Do("click RechargeBtns0");
        Assert.True(Shown("mainView_008_panel_gold(Clone)"));
        Assert.Equal(0, Global.CurrentRole.money);
        Assert.Empty(Engine.Errors);
    }
}

