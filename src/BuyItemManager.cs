using UnityEngine;

/// <summary>
/// How many barns, animals and machines of each of the seven kinds the shop sells at most, and how many are bought.
/// </summary>
public class BuyItemManager : Singleton<BuyItemManager> {

	public int[] arrayMaxShopChuong = new int[7];
	public int[] arrayMaxShopAnimal = new int[7];
	public int[] arrayMaxShopMayMoc = new int[7];
	public int[] arrayNumberShopChuong = new int[7];
	public int[] arrayNumberShopAnimal = new int[7];
	public int[] arrayNumberShopMayMoc = new int[7];
}
