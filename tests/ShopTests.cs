using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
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
}
