/*
 * Lazily created shared list of cats: Instance builds it on first access and GetItems hands out
 * the live list itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class CatBag {
	private static CatBag _instance;
	private List<Cat> mCatList;


	public CatBag() {
		mCatList = new List<Cat>();
	}

	public static CatBag Instance {
		get {
			if (_instance == null) {
				_instance = new CatBag();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Discards any held cats; a list obtained earlier from GetItems keeps its old contents.
	/// </summary>
	public void Init() {
		mCatList = new List<Cat>();
	}

	private void Load() {
	}

	public List<Cat> GetItems() {
		return mCatList;
	}

	private void AddItem(Cat item) {
		mCatList.Add(item);
	}

	private void RemoveItem(Cat item) {
		mCatList.Remove(item);
	}

}
