public class Global
{
    // How far the view reaches, in world units: to each side of the road, and behind the player.
    public static float screen_w = 20;
    public static float screen_h = 30;
}
