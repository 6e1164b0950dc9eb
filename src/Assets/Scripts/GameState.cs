/// <summary>
/// In DraggableChip, chips are picked up and placed only in gameBettingState.
/// </summary>
public enum GameState
{
	gameBettingState,
	gameSpinningState,
	gamePauseState,
	gameEndedState
}
