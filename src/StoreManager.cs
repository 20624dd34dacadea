using UnityEngine;

/// <summary>
/// The wallet: coin and gem balances kept in PlayerPrefs. A new player starts with none.
/// </summary>
public class StoreManager : Singleton<StoreManager> {

	public int GetCoinsCount()
	{
		return PlayerPrefs.GetInt("Coins", 0);
	}

	public int GetJemsCount()
	{
		return PlayerPrefs.GetInt("Jems", 0);
	}

	public void AddCoins(int val)
	{
		PlayerPrefs.SetInt("Coins", GetCoinsCount() + val);
	}

	public void AddJems(int val)
	{
		PlayerPrefs.SetInt("Jems", GetJemsCount() + val);
	}

	public void DecrementCoins(int val)
	{
		PlayerPrefs.SetInt("Coins", GetCoinsCount() - val);
	}

	public void DecrementJems(int val)
	{
		PlayerPrefs.SetInt("Jems", GetJemsCount() - val);
	}

	/// <summary>
	/// True when the balance covers the price.
	/// </summary>
	public bool canBuyCoinsItem(int price)
	{
		return GetCoinsCount() >= price;
	}

	public bool canBuyJemsItem(int price)
	{
		return GetJemsCount() >= price;
	}
}
