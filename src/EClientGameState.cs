/// <summary>
/// Client game states, numbered 0 to 3 in declared order.
/// </summary>
internal enum EClientGameState
{
	k_EClientGameActive,
	k_EClientGameWinner,
	k_EClientGameLoser,
	k_EClientGameDraw,
}
