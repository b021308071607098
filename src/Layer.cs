public static class Layer {

	public const int INDEX_TRAJECTORY_BALLS = 8;
	public const int MASK_TRAJECTORY_BALLS = 1 << INDEX_TRAJECTORY_BALLS;
	public const int MASK_OBSTACLES = 1 << 9;
}
