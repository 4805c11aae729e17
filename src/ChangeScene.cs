public static class ChangeScene
{
    // Half the time fades out before the load, half fades in after it.
    public static void StartChange(string scene, float time)
    {
        FadeEffect.DoChangeScene(scene, time / 2, time / 2);
    }
}
