/*
 * Finds UISprites under a set of prefab transforms whose atlas reference is missing, or whose
 * atlas lacks their sprite name, then reassigns each one to the first checked atlas that contains
 * that name. Callers fill the atlas and prefab lists through the Add and Remove methods. They then
 * call FindMissingAtlasObject, which snapshots the prefabs and collects the broken sprites, and
 * FillUISpriteAtlas, which repairs them. The two count getters report the results.
 * FillUISpriteAtlas must follow a find pass, since it walks the list that pass builds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace FindAtlasMissingUISprite
{
	public class FindMissingAtlasUISprite
	{
		private List<UIAtlas> lstatlas;
		public List<UIAtlas> lstCheckAtlasList
		{
			get
			{
				if( lstatlas == null )
				{
					lstatlas = new List<UIAtlas>();
				}

				return lstatlas;
			}
		}

		private List<UnityEngine.Object> lstprefab;
		public List<UnityEngine.Object> lstFindPrefabList
		{
			get
			{
				if( lstprefab == null )
				{
					lstprefab = new List<UnityEngine.Object>(); 
				}
				return lstprefab;
			}
		}

		public List<UnityEngine.Object> lstChangedprefab;
		private List<UISprite>			lstFindedSprite;

		private int iLastFillResultCount = 0;

		public void AddCheckAtlas( UIAtlas atlas )
		{
			if( lstCheckAtlasList.Contains( atlas ) == false )
			{
				lstCheckAtlasList.Add( atlas );
			}
		}

		public void RemoveCheckAtlas( UIAtlas atlas )
		{
			if( lstCheckAtlasList.Contains( atlas ) == true )
			{
				lstCheckAtlasList.Remove( atlas );
			}
		}

		public void AddTransform( UnityEngine.Object trans )
		{
			if( lstFindPrefabList.Contains( trans ) == false )
			{
				lstFindPrefabList.Add( trans );
			}
		}

		public void RemoveTransform( UnityEngine.Object trans )
		{
			if( lstFindPrefabList.Contains( trans ) == true )
			{
				lstFindPrefabList.Remove( trans );
			}
		}

		public void RemoveAllTransform()
		{
			if( lstFindPrefabList != null )
			{
				lstFindPrefabList.Clear();
				lstFindPrefabList.Clear();
			}
		}

		public void FindMissingAtlasObject()
		{
			// Copies the prefab list, so later AddTransform or RemoveTransform calls do not change
			// the set being scanned or lstChangedprefab.
			lstChangedprefab	= new List<UnityEngine.Object>( lstFindPrefabList );
			
			lstFindedSprite		= new List<UISprite>();
			foreach( UnityEngine.Object ui in lstChangedprefab )
			{
				List< UISprite > lstAtlasInSprite = new List<UISprite>();
				// Every entry must be a Transform; any other Object makes this cast throw.
				Transform tr = (Transform)ui;
				// Passing true includes inactive children in the search.
				tr.GetComponentsInChildren( true, lstAtlasInSprite );
				// The two filters are disjoint (atlas null versus non-null) and both skip sprites
				// whose name is null or empty, so a sprite with no name is never reported.
				lstFindedSprite.AddRange( lstAtlasInSprite.FindAll( delegate(UISprite item)
				                                    {
					return item.atlas == null && item.spriteName != null && item.spriteName.Length > 0;
				}
				) );
				lstFindedSprite.AddRange( lstAtlasInSprite.FindAll( delegate(UISprite item)
				                                    {
					return item.atlas != null && item.spriteName != null && item.spriteName.Length > 0 && item.atlas.GetSprite( item.spriteName ) == null;
				}
				) );
			}
		}

		public void FillUISpriteAtlas()
		{
			List<UISprite>.Enumerator	iter	= lstFindedSprite.GetEnumerator();
			int		iFillResultCount				= 0;
			while( iter.MoveNext() )
			{
				string		spriteName	= iter.Current.spriteName;
				// Picks the first atlas in lstCheckAtlasList order that has the name; if none has
				// it, the sprite is left unchanged and not counted.
				UIAtlas		fillAtlas	= FindSpriteNameInAtlas( spriteName );
				
				if( fillAtlas != null )
				{
					iter.Current.atlas = fillAtlas;
					++iFillResultCount;
				}
			}

			iLastFillResultCount		= iFillResultCount;
		}

		public int GetMissingAtlasObjectCount()
		{
			if( lstFindedSprite == null )
			{
				return 0;
			}
			return lstFindedSprite.Count;
		}

		public int GetLastFillResultCount()
		{
			return iLastFillResultCount;
		}

		private UIAtlas FindSpriteNameInAtlas( string strName )
		{
			UIAtlas atlas = lstCheckAtlasList.Find( delegate( UIAtlas item ) {
				return item.GetSprite( strName ) != null;
			}
			);

			return atlas;
		}
	}
}
