public static class Bonus {

	public static Ball Create (BONUS_TYPE type, BALL_TYPE ball_type) {
		Ball ball = Ball.Create(ball_type);
		ball.is_bonus = true;
		ball.bonus_type = type;
		return ball;
	}
}
