public static class LogicEvents {

	public static System.Action<Ball> OnBallClick;
	public static System.Action<bool> OnChangePlayer;
}
