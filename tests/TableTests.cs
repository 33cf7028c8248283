/*
 * Tests on the table scene cover the BallChecker zone pushing balls out to its front face, the
 * win, lose and message panels that copy 3D renderers and texts, and PlayAgain. MenuSceneryTests
 * then checks, on the menu scene, the scrolling background and the scale punch on MenuBall.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TableTests : Game
{
    public TableTests() { Load(1); }

    static Transform Zone => Find("BallChecker").transform;
    static Transform Ball(int i) => Find("Ball" + i).transform;

    [Fact]
    public void TouchingBallIsPushedPastZoneFrontFace()
    {
        // Euler(0, 90, 0) turns the zone's local +z onto world +x, since (0,0,1) becomes (1,0,0).
        // Ball1's push is therefore measured in the zone's own frame with getLocalPosition.
        Zone.rotation = Quaternion.Euler(0, 90, 0);
        Ball(1).position = new Vector3(-1.2f, 0, 0.5f);
        Find<BallController>("Ball2").ballIsOut = true;
        Ball(2).position = new Vector3(0, 0, 0.5f);
        Ball(0).position = new Vector3(0, 0, 3);
        Run(0.1f);
        // Ball0, far off at z 3, is left alone, and Ball2, flagged ballIsOut, keeps x 0.
        Assert.Equal(3, Ball(0).position.z);
        Assert.InRange(VectorOperator.getLocalPosition(Zone, Ball(1).position).z, 1.5f, 1.55f);
        Assert.Equal(0, Ball(2).position.x);

        Zone.rotation = Quaternion.identity;
        Ball(0).position = new Vector3(1.9f, 0, 0.5f);
        Run(0.3f);
        Assert.InRange(Ball(0).position.z - Zone.position.z, 1.5f, 1.55f);
        Assert.Equal(0, Ball(2).position.z - Zone.position.z, 3);
    }

    [Fact]
    public void WinLoseFollowsRenderersWithMoreThanFiveGuiObjects()
    {
        Find<MeshRenderer>("RightMark").enabled = true;
        Run(0.02f);
        Assert.NotNull(Find("YouLose"));
        Assert.Null(Find("YouWin"));
        Find<MeshRenderer>("RightMark").enabled = false;
        Find<MeshRenderer>("LeftMark").enabled = true;
        Run(0.02f);
        Assert.Null(Find("YouLose"));
        Assert.NotNull(Find("YouWin"));
        // Once Power is destroyed, switching LeftMark off no longer hides YouWin, so the panels
        // stop following the renderers.
        Object.DestroyImmediate(Find("Power"));
        Find<MeshRenderer>("LeftMark").enabled = false;
        Run(0.02f);
        Assert.NotNull(Find("YouWin"));
    }

    [Fact]
    public void MessagePanelsMirrorShownTexts()
    {
        Assert.Equal("Your turn", Find<Text>("InfoPanel").text);
        Assert.Null(Find("ErrorPanel"));
        Find<MeshRenderer>("InfoMessage").enabled = false;
        Find<MeshRenderer>("ErrorMessage").enabled = true;
        Find<TextMesh>("ErrorMessage").text = "Foul";
        Run(0.02f);
        Assert.Null(Find("InfoPanel"));
        Assert.Equal("Foul", Find<Text>("ErrorPanel").text);
        // With Score destroyed, turning ErrorMessage off leaves ErrorPanel showing Foul.
        Object.DestroyImmediate(Find("Score"));
        Find<MeshRenderer>("ErrorMessage").enabled = false;
        Run(0.02f);
        Assert.Equal("Foul", Find<Text>("ErrorPanel").text);
    }

    [Fact]
    public void PlayAgainHidesOnceMatchEnds()
    {
        Run(0.1f);
        Assert.NotNull(Find("PlayAgain"));
        omni.nass_gya = true;
        Run(0.02f);
        Assert.Null(Find("PlayAgain"));
    }
}

public class MenuSceneryTests : Game
{
    [Fact]
    public void BackgroundScrollsFourWidthsASecondKeepingY()
    {
        mat_move scroller = Find<mat_move>("Background");
        Material material = scroller.ScrollMaterial;
        Assert.Equal(0.08f, material.mainTextureOffset.x, 3);
        material.mainTextureOffset = new Vector2(7, 0.25f);
        scroller.Start();
        Run(0.5f);
        // Start restarts x at 0 instead of keeping 7, so 0.5 s at four units a second gives 2,
        // while y stays 0.25.
        Assert.Equal(2f, material.mainTextureOffset.x, 3);
        Assert.Equal(0.25f, material.mainTextureOffset.y);
    }

    [Fact]
    public void BallPunchSwingsScaleAndSettles()
    {
        Transform ball = Find("MenuBall").transform;
        float largest = 0;
        for (int i = 0; i < 80; i++)
        {
            Run(0.02f);
            largest = System.Math.Max(largest, System.Math.Abs(ball.localScale.x - 1));
        }
        // The loop makes 80 runs of 0.02 s, 1.6 s in all. The stub's tween clamps elapsed to its
        // time, where sin(4π) times 0 puts the scale back at its rest value of exactly 1.
        Assert.InRange(largest, 0.3f, 1.5f);
        Assert.Equal(1, ball.localScale.x);
    }
}
