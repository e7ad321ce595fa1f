/*
 * Builds shop items on scene 6 and checks their price, level and coin texts, and what buythisitem
 * changes in PlayerSkill. Item n reads and raises shopitemlevel[n − 1], so item 7 is the count of
 * reset tokens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Each item gets its own level, price and coin texts, and a Button whose interactable flag the
    /// maxed check turns off.
    /// </summary>
    static ShopMenuScript item(int itemnum, int maxlevel, float baseprice, float mult)
    {
        var shop = GameScenes.add<ShopMenuScript>("Item" + itemnum);
        shop.gameObject.AddComponent<Button>();
        shop.itemnum = itemnum;
        shop.maxlevel = maxlevel;
        shop.itembaseprice = baseprice;
        shop.itempricemult = mult;
        shop.itemval = GameScenes.text();
        shop.itemprice = GameScenes.text();
        shop.coinval = GameScenes.text();
        shop.gameObject.SetActive(true);
        return shop;
    }

    [Fact]
    public void shop_shows_price_and_buys_an_upgrade()
    {
        Scenes.managers(6);
        Scenes.skill.ownedcoin = 1000;
        Scenes.skill.shopitemlevel[0] = 2;
        var shop = item(1, 5, 100, 0.5f);
        Host.Frame();
        Assert.Equal("(Level 2)", shop.itemval.text);
        // Item 1 at level 2 costs 100 + 2 × 0.5 × 100 = 200, and 250 at level 3. Both fit base +
        // floor(level × mult × base).
        Assert.Equal("200", shop.itemprice.text);
        Assert.Equal("1000", shop.coinval.text);

        shop.buythisitem();
        Assert.Equal(3, Scenes.skill.shopitemlevel[0]);
        Assert.Equal(800, Scenes.skill.ownedcoin);
        Assert.Equal(200, Scenes.skill.spentcoin);
        Assert.Equal("(Level 3)", shop.itemval.text);
        Assert.Equal("250", shop.itemprice.text);
        Assert.Equal("800", shop.coinval.text);
    }

    [Fact]
    public void shop_discounts_maxed_items_tokens_and_too_few_coins()
    {
        Scenes.managers(6);
        Scenes.skill.ownedcoin = 150;
        Scenes.skill.shopitemlevel[1] = 1;
        Scenes.skill.shopitemlevel[2] = 3;
        Scenes.skill.shopitemlevel[6] = 4;
        Scenes.achievement.bonusshopbaseprice = 0.1f;
        Scenes.achievement.bonusshopmultprice = 0.5f;
        // The achievement bonuses cut the base price by 10% to 90 and the multiplier by half to
        // 0.5.
        var cheap = item(2, 5, 100, 1);
        var maxed = item(3, 3, 100, 1);
        var tokens = item(7, 99, 500, 0);
        Host.Frame();
        // 90 + floor(1 * 0.5 * 90) = 135
        Assert.Equal("135", cheap.itemprice.text);
        Assert.Equal("MAXED", maxed.itemprice.text);
        Assert.False(maxed.GetComponent<Button>().interactable);
        Assert.Equal("(You have 4)", tokens.itemval.text);

        // Neither the 500-coin token nor the maxed item can be bought, so both levels stay.
        tokens.buythisitem();
        maxed.buythisitem();
        Assert.Equal(4, Scenes.skill.shopitemlevel[6]);
        Assert.Equal(3, Scenes.skill.shopitemlevel[2]);
        cheap.buythisitem();
        Assert.Equal(2, Scenes.skill.shopitemlevel[1]);
        Assert.Equal(15, Scenes.skill.ownedcoin);
        // The next level would cost 90 + floor(2 × 0.5 × 90) = 180 against 15 coins, so nothing
        // changes.
        cheap.buythisitem();
        Assert.Equal(2, Scenes.skill.shopitemlevel[1]);
        Assert.Equal(15, Scenes.skill.ownedcoin);

        cheap.returntomainmenu();
        Host.Frame();
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }
}
