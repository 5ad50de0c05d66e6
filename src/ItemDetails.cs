/*
 * A serializable pair of a store product id and its coin amount.
 */
using System;

[Serializable()]
public class ItemDetails
{
	public string ProductID;
	public int CoinAmount;
}
