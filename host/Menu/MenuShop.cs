// SwitchUIScene, the shop area: the shop (six silver and six gold packs), the gift packs and their
// icon, the starter pack and its icon, the assault-rifle unlock, and the gift-pack reward with its
// gun (HasGunGetGoodsManage). Real-money buying goes through PlayerData.RMBBuyGoods and the
// billing stand-in, which answers unpaid. The icons, the buy buttons and the "bought" marker carry
// placeholder art named after their role, so `show` tells them apart.
using UnityEngine;

namespace GameHost
{
	public static class MenuShop
	{
		internal static void Build(MenuParts m)
		{
			UISwitchInputControl c = m.Control;
			c.m_ShopPanelObj = Shop();
			c.m_LiBaoPanelObj = LiBao();
			c.m_XinShouPanelObj = XinShou();
			c.m_taskUnlockObj = Unlock();
			c.m_HasGunObj = HasGun(m);

			GameObject libao = MenuScene.ArtButton("m_chuji", m.TopPanel, "libaoIcon");
			libao.AddComponent<LibaoIco>().m_effect = SceneKit.Art("m_effect", libao.transform, "libaoEffect").gameObject;
			c.m_chuji = libao;
			GameObject xinshou = MenuScene.ArtButton("m_xinshou", m.TopPanel, "xinshouIcon");
			xinshou.AddComponent<XinshouIco>();
			c.m_xinshou = xinshou;
		}

		// A pack's id is 5 minus the number after the first two characters of its cell's name;
		// type 1 silver (RMB goods 6-11), type 2 gold (0-5).
		private static GameObject Shop()
		{
			GameObject shop = SceneKit.Prefab("m_ShopPanelObj", typeof(UIPanel));
			string[] prefixes = { "S_", "G_" };
			for (int type = 1; type <= 2; type++)
			{
				for (int n = 0; n < 6; n++)
				{
					GameObject cell = SceneKit.Obj(prefixes[type - 1] + n, shop.transform, typeof(UITexture), typeof(UIButton), typeof(UISShopCellInit));
					UISShopCellInit init = cell.GetComponent<UISShopCellInit>();
					init.m_nType = type;
					SceneKit.Fill(init);
				}
			}
			return shop;
		}

		// The gift packs: a tab a pack (lock ids 1, 2, 4, 5, 6), its picture, buy or "bought".
		private static GameObject LiBao()
		{
			GameObject panel = SceneKit.Prefab("m_LiBaoPanelObj", typeof(UIPanel), typeof(LibaoManage));
			LibaoManage lm = panel.GetComponent<LibaoManage>();
			Transform t = panel.transform;
			lm.m_parents = panel;
			lm.m_infoImage = SceneKit.Blank<Texture>("libaoInfo", 6);
			lm.m_btnImage = SceneKit.Blank<Texture>("libaoButton", 3);
			lm.m_button = MenuScene.ArtButton("buyGoods", t, "libaoBuy", lm.buyGoods).GetComponent<UIButton>();
			lm.m_hasBuy = SceneKit.Art("m_hasBuy", t, "libaoHasBuy").gameObject;
			lm.m_item = new LibaoItem[5];
			string[] tabs = { "newUser", "shalu", "jusha", "shaluda", "jushada" };
			for (int i = 0; i < tabs.Length; i++)
			{
				LibaoItem item = MenuScene.ArtButton(tabs[i], t, "libaoTab" + (i + 1)).AddComponent<LibaoItem>();
				item.m_btn = item.GetComponent<UITexture>();
				item.m_jiao = SceneKit.Obj("m_jiao", item.transform, typeof(UITexture));
				item.m_color = new Color[] { Color.white, Color.grey };
				lm.m_item[i] = item;
			}
			lm.m_btnshaluda = lm.m_item[3].m_btn;
			lm.m_btnsheshada = lm.m_item[4].m_btn;
			MenuScene.Button("exitShow", t);
			SceneKit.Fill(lm);
			return panel;
		}

		// The starter pack (1000 silver).
		private static GameObject XinShou()
		{
			GameObject panel = SceneKit.Prefab("m_XinShouPanelObj", typeof(UIPanel), typeof(LibaoXinShou));
			MenuScene.ArtButton("buyGoods", panel.transform, "xinshouBuy");
			MenuScene.Button("exit", panel.transform);
			return panel;
		}

		// Paying to unlock the first assault rifle.
		private static GameObject Unlock()
		{
			GameObject panel = SceneKit.Prefab("m_taskUnlockObj", typeof(UIPanel), typeof(UnlockTask));
			MenuScene.ArtButton("buy", panel.transform, "unlockBuy");
			MenuScene.Button("close", panel.transform);
			return panel;
		}

		// A bought gift pack: its gun on the showroom camera and up to three of its goods.
		private static GameObject HasGun(MenuParts m)
		{
			GameObject obj = SceneKit.Hidden(SceneKit.Obj("m_HasGunObj", m.Root, typeof(UIPanel), typeof(HasGunGetGoodsManage)));
			HasGunGetGoodsManage hg = obj.GetComponent<HasGunGetGoodsManage>();
			hg.m_falseCamera = m.MainCamera;
			hg.m_trueCamera = m.GunCamera;
			hg.m_control = m.ShowGun;
			hg.m_parent = obj;
			hg.m_gunShow = m.GunShow;
			hg.m_goodsItems = new GetGoodItem[3];
			for (int i = 0; i < 3; i++)
			{
				GetGoodItem item = SceneKit.Obj("m_goodsItems" + (i + 1), obj.transform, typeof(GetGoodItem)).GetComponent<GetGoodItem>();
				item.m_tex = SceneKit.Child<UITexture>("m_tex", item.transform);
				item.m_label = SceneKit.Child<UILabel>("m_label", item.transform);
				hg.m_goodsItems[i] = item;
			}
			MenuScene.Button("back", obj.transform);
			SceneKit.Fill(hg);
			return obj;
		}
	}
}
