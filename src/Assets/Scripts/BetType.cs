/// <summary>
/// Bet kinds, numbered 0 (straightUp) to 6 (zeroBet) in declared order.
/// </summary>
public enum BetType
{
	straightUp,
	splitBet,
	cornerBet,
	columnBet,
	sixLineBet,
	exteriorBet,
	zeroBet
}
