/// <summary>
/// Currencies; the value is the index into GameData.money and the site table's Coin.
/// </summary>
public enum MoneyType
{
    Gold,
    Diamond,
    Smile
}
