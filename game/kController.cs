/*
 * Declares the scene kinds and control kinds as int-backed enums, each starting at None = 0 and
 * counting up by one.
 */
using UnityEngine;

/*********************
 * kController: シーン管理系
 *********************/
public enum kSceneType : int
{
    /// <summary>
    /// Zero is the default for any unset kSceneType field, so such a field reads as None.
    /// </summary>
    None = 0,
    TopScene,
    GameScene,
    ManualScene,
    ResultScene,
    StopScene,
    ReviewScene,
    RankingScene,
    GameSelectScene,
    GamefeatScene,
    TwitterScene,
    TwitterShareScoreScene,
    LineScene,
    MiberixScene,
}

public enum kControlType : int
{
    None = 0,
    Image,
    AnimationImage,
    Button,
    SwitchButton,
}
