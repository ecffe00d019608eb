/*
 * Opens the shared reward panel. GetShopGoodInfo carries the goods as (int)GoodType mapped to a
 * count, a sprite path prefix and an optional delegate. ShowSEHGetPanel creates the panel through
 * the current game state, and ShowUISEHGetPanel creates it through UIManager. Each shows the panel
 * only when one is returned.
 */
using UnityEngine;
using System.Collections.Generic;

	public class GetShopGoodInfo : AbstractStruct
	{
		public delegate void GoodDelegate ();
		public Dictionary<int ,int> goodDictionary ;
		public GoodDelegate goodDelegate;
		public string Path;
		public GetShopGoodInfo(Dictionary<int ,int> _dictionary,string path = "" , GoodDelegate _goodDelegate = null)
		{
			goodDictionary = _dictionary;
			Path = path;
			goodDelegate = _goodDelegate;
		}
	}

	public class ShowSEHGetPanel
	{
		public ShowSEHGetPanel()
		{
			
		}

		public void Init(Dictionary<int, int> _dict,string _path , GetShopGoodInfo.GoodDelegate _goodDelegate = null)
		{
			SEHGetPanel _sehGetPanelGS = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHGetPanel>(new GetShopGoodInfo(_dict,_path,_goodDelegate));
			if(null != _sehGetPanelGS)
			{
				_sehGetPanelGS.Show();
			}
		}
	}

	public class ShowUISEHGetPanel
	{
		public ShowUISEHGetPanel()
		{
			
		}
		
		public void Init(Dictionary<int, int> _dict,string _path , GetShopGoodInfo.GoodDelegate _goodDelegate = null)
		{
			SEHGetPanel _sehGetPanelGS = UIManager.Instance.CreateAndGetUIPage<SEHGetPanel>(new GetShopGoodInfo(_dict,_path,_goodDelegate));
			if(null != _sehGetPanelGS)
			{
				_sehGetPanelGS.Show();
			}
		}
	}
