/*
 * Drives the play level with string commands given to Run and checks positions, fields and printed
 * output after each wait. The tests cover the player's aim, walking, sword and shield, the enemy's
 * patrol, sight, hiding, shooting and death drops, the gold and heart pickups, the heart meter,
 * damage, invincibility and the reload on death, the follow camera and its HUD anchors, and
 * escape. Player and Enemy look their objects up again on each access, so after a reload or a
 * death they give the new object or null. Some tests set fields directly between commands to reach
 * a case quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the play level (1), through the example's level and loop.</summary>
public class PlayLevelTests
{
    static Player_PC Player { get { return Run.Find<Player_PC>(); } }
    static Enemy_PC Enemy { get { return Run.Find<Enemy_PC>(); } }

    /// <summary>The object's line of the dump that the show command prints.</summary>
    static string Shown(string name) { return Run.Commands("show").Split('\n').Single(l => l.StartsWith(name + " at ")); }

    /// <summary>
    /// Distance with height ignored: a takes b's y, so (3, 9, 4) and (0, 1, 0) give 5.
    /// </summary>
    static float Flat(Vector3 a, Vector3 b) { a.y = b.y; return (a - b).magnitude; }

    [Fact]
    public void FacesTheMouseAtItsOwnHeight()
    {
        // x 700 of the 800-pixel width lies right of the middle.
        Run.Level(1, "wait 0.1", "mouse 700 300", "wait 0.5");
        Vector3 target = Player.slaTarget.position;
        Assert.Equal(Player.transform.position.y, target.y, 3);
        Assert.True(target.x > 2, "the pointer right of the middle puts slaTarget on the right: " + target);
        // The player turns toward slaTarget to within 20 degrees.
        Assert.True(Vector3.Angle(Player.transform.forward, target - Player.transform.position) < 20);
    }

    [Fact]
    public void ActionTextFollowsTheNearestObjectOfInterest()
    {
        Run.Level(1, "wait 0.1", "mouse 700 300", "wait 0.5");
        Assert.Equal("Open the chest", Player.actionTextMesh.text);
        Assert.Equal(new Vector3(4, 2.5f, 4), Player.actionText.position);
        // The sign shows a number, and it must be above 45 here.
        Assert.True(float.Parse(Run.Named("Sign")[0].GetComponent<TextMesh>().text) > 45);
        // Moving the pointer to the left side makes the sign the nearest object of interest.
        Run.Commands("mouse 100 300", "wait 1");
        Assert.Equal("Read the sign", Player.actionTextMesh.text);
    }

    [Fact]
    public void WalksTowardThePointerOnlyPastMinMouseDistance()
    {
        Run.Level(1, "wait 1");
        // With no mouse command the player has not moved along z after a second.
        Assert.Equal(0, Player.transform.position.z, 2);
        Run.Commands("mouse 400 600", "wait 1");
        Assert.Equal(Player.maxWalkSpeed, Player.walkSpeed);
        // 400 600 is the middle of the top edge; one second at maxWalkSpeed must end between z 2
        // and 3.1.
        Assert.InRange(Player.transform.position.z, 2, 3.1f);
    }

    [Fact]
    public void WalkSpeedRisesWithDistanceAndSlowsBehindTheShield()
    {
        // 400 420 is 120 pixels above the screen's middle, which puts slaTarget between 2.5 and
        // 5.5 away and the speed between the bounds.
        Run.Level(1, "mouse 400 420", "wait 0.2");
        float distance = (Player.slaTarget.position - Player.transform.position).magnitude;
        Assert.InRange(distance, 2.5f, 5.5f);
        Assert.InRange(Player.walkSpeed, 0.2f, 2.9f);
        Run.Commands("mouse 400 600", "down 1", "wait 0.5");
        // once the shield is up the player walks at the lowest shield speed
        Assert.Equal(Player.minWalkSpeedWithShield, Player.walkSpeed);
        Run.Commands("up 1", "wait 0.02");
        Player.minWalkSpeedWithShield = Player.maxWalkSpeedWithShield = 10;
        float z = Player.transform.position.z;
        Run.Commands("down 1", "wait 0.5", "up 1", "wait 0.02");
        // Holding for 0.5 s plus the 0.02 s frame at maxWalkSpeed moves at most 0.52 times that
        // speed, so raising both shield speeds to 10 cannot push the player past maxWalkSpeed.
        Assert.True(Player.transform.position.z - z <= 0.52f * Player.maxWalkSpeed, "the cap holds above maxWalkSpeed");
    }

    [Fact]
    public void StabPlaysTheSwordAndIsDangerousOnlyMidThrust()
    {
        string output = Run.Level(1, "wait 0.1", "down 0", "wait 0.06");
        Assert.Contains("[audio] Sword play swordSwing", output);
        // 0.06 s after the press the swing has started but the sword is not yet dangerous; 0.08 s
        // after release it is, and 0.1 s later it no longer is.
        Assert.False(Player.swordIsDangerous);
        Run.Commands("up 0", "wait 0.08");
        Assert.True(Player.swordIsDangerous);
        Run.Commands("wait 0.1");
        Assert.False(Player.swordIsDangerous);
    }

    [Fact]
    public void ShieldHoldsWhileTheButtonIsDown()
    {
        Run.Level(1, "wait 0.1", "down 1", "wait 0.5");
        // Speed 0 holds raiseShield at its raised pose while button 1 is down; release sets it
        // back to 1.
        Assert.Equal(0, Player.shieldAnimation["raiseShield"].speed);
        Run.Commands("up 1", "wait 0.02");
        Assert.Equal(1, Player.shieldAnimation["raiseShield"].speed);
        Assert.False(Player.shielded);
        // released before the ShieldUp event: the shield is not up
        Run.Commands("down 1", "wait 0.1", "up 1", "wait 0.3");
        Assert.False(Player.shielded);
    }

    [Fact]
    public void EnemyPatrolsItsWaypointsInALoop()
    {
        Run.Level(1, "wait 0.1");
        Assert.Equal(0, Enemy.currentWaypoint);
        // After 5 s the enemy aims at waypoint 1, and 3 s later the index has gone back to 0
        // rather than past the end of the list.
        Run.Commands("wait 5");
        Assert.Equal(1, Enemy.currentWaypoint);
        Run.Commands("wait 3");
        Assert.Equal(0, Enemy.currentWaypoint);
    }

    [Fact]
    public void EnemyNoticesThePlayerAndShoots()
    {
        string output = Run.Level(1, "wait 3", "mouse 400 450", "wait 3", "mouse 400 300", "wait 1.5");
        Assert.True(Enemy.seesPlayer);
        Assert.Contains("[audio] Enemy play alert", output);
        // Single makes sure exactly one exclamation clone exists and that it rides on the enemy.
        Assert.Equal(Enemy.transform, Run.Named("Exclaim(Clone)").Single().parent);
        Assert.NotEmpty(Run.Named("Bullet(Clone)"));
        Assert.Contains(output.Split('\n'), l => l.StartsWith("[audio] Enemy one-shot fire"));
        // far enough away it forgets the player and heads back to its waypoint
        Enemy.minDistanceBeforeIgnoringPlayer = 1;
        Enemy.hideDistance = 0;
        Run.Commands("wait 0.02");
        Assert.False(Enemy.seesPlayer);
        // Once it stops seeing the player, the enemy looks at its current waypoint again.
        Assert.Equal(Enemy.waypointList[Enemy.currentWaypoint], Enemy.smoothLookAtScript.target);
    }

    [Fact]
    public void EnemyNoticesOnlyWithinRangeAndView()
    {
        Run.Level(1, "wait 0.1");
        Transform enemy = Enemy.transform;
        // Each case puts the player 0.5 above the enemy's position along its forward: 3 behind, 7
        // ahead and 3 ahead, and only the last is noticed within one frame.
        foreach (var (offset, notices) in new[] { (-3f, false), (7f, false), (3f, true) })
        {
            Player.transform.position = enemy.position + enemy.forward * offset + Vector3.up * 0.5f;
            Run.Commands("wait 0.02");
            Assert.Equal(notices, Enemy.seesPlayer);
        }
    }

    [Fact]
    public void EnemyHidesWhenThePlayerComesCloseAndSurfacesWhenFar()
    {
        string output = Run.Level(1, "wait 3", "mouse 400 450", "wait 6");
        Assert.True(Enemy.hiding);
        Assert.True(Enemy.rigidbody.useGravity, "it sinks under gravity");
        Assert.Contains("[audio] Enemy one-shot sink", output);
        Assert.Equal(Enemy.sinkingLayer, Enemy.gameObject.layer);
        Assert.Equal(Enemy.sinkingLayer, Enemy.transform.GetChild(0).gameObject.layer);
        // surfaces once the player is stopHidingDistance away, then carries on shooting
        Vector3 enemy = Enemy.transform.position;
        // The player is put 4 units from the enemy along z at height 1, which is far enough for it
        // to start surfacing on the next frame.
        Player.transform.position = new Vector3(enemy.x, 1, enemy.z - 4);
        Run.Commands("wait 0.02");
        Assert.True(Enemy.stoppingHiding);
        Assert.Contains("playing stopHiding", Shown("EnemyBody"));
        Run.Commands("wait 0.5");
        Assert.False(Enemy.stoppingHiding);
        Assert.Equal(Enemy.normalLayer, Enemy.gameObject.layer);
        Assert.Equal(Enemy.normalLayer, Enemy.transform.GetChild(0).gameObject.layer);
        // Back at the normal layer it fires again within 2 s.
        Assert.Contains(Run.Commands("wait 2").Split('\n'), l => l.StartsWith("[audio] Enemy one-shot fire"));
    }

    [Fact]
    public void TooSmallStopHidingDistanceIsRaised()
    {
        // The level's own values give no warning; Run.Level(1) then loads it afresh so the small
        // value is set before the check runs on the next frame.
        Assert.DoesNotContain("Warning", Run.Level(1, "wait 0.02"));
        Run.Level(1);
        Enemy.stopHidingDistance = 1;
        Assert.Contains("Warning: stopHidingDistance to small, adjusting!", Run.Commands("wait 0.02"));
        // The distance is raised to 1.5 times hideDistance.
        Assert.Equal(Enemy.hideDistance * 1.5f, Enemy.stopHidingDistance);
    }

    [Fact]
    public void ThrustsHurtTheEnemyOnceEachUntilItDiesAndDrops()
    {
        Run.Level(1, "wait 0.1");
        Enemy.walkSpeed = 0;
        // behind the enemy, the sword overlapping it
        Player.transform.position = new Vector3(0, 1, 7.5f);
        Run.Commands("wait 0.1", "down 0", "wait 0.06");
        // This is 0.06 s after the press, before the stab test finds the sword dangerous, so 2 is
        // the health before any hit; each dangerous thrust then takes one.
        Assert.Equal(2, Enemy.health);
        Run.Commands("up 0", "wait 0.3");
        Assert.Equal(1, Enemy.health);
        string output = Run.Commands("down 0", "wait 0.02", "up 0", "wait 0.3");
        Assert.Null(Enemy);
        // Each "Dropping gold" line in the output matches one gold clone in the scene.
        Assert.Equal(Run.Count(output, "Dropping gold"), Run.Named("Gold(Clone)").Length);
        Assert.Single(Run.Named("Heart(Clone)"));
        // The death noise's SmoothLookAt_PC aims at the main camera.
        Assert.Equal(Camera.main.transform, Run.Named("DeathNoise(Clone)").Single().GetComponent<SmoothLookAt_PC>().target);
    }

    [Fact]
    public void BulletsReachingThePlayerTakeAHeartButNotWhileInvincible()
    {
        Run.Level(1, "wait 0.1");
        Enemy.walkSpeed = 0;
        // 100 s of invincibility lets only the first bullet count over the 4 s, so exactly one
        // "Ow! 2" appears and hearts go from 3 to 2.
        Player.invincibilityTimeAfterHit = 100;
        Player.transform.position = Enemy.transform.position + Enemy.transform.forward * 4 + Vector3.up * 0.5f;
        string output = Run.Commands("wait 4");
        Assert.True(output.Split('\n').Count(l => l.StartsWith("[audio] Enemy one-shot fire")) >= 3);
        Assert.Equal(1, Run.Count(output, "Ow! 2"));
        Assert.Equal(2, Player.hearts);
        // At most one bullet is still in flight after the others reached the player.
        Assert.True(Run.Named("Bullet(Clone)").Length <= 1, "the bullets that reached the player are gone");
    }

    [Fact]
    public void WalkingIntoGoldAddsItToTheWalletAndTheHud()
    {
        // 800 250 is the right edge a little below the middle, which walks the player into the
        // level's gold.
        string output = Run.Level(1, "wait 0.1", "mouse 800 250", "wait 2");
        Assert.Equal(1, Player.wallet.gold);
        Assert.Equal("1", Run.Find<FollowCam_PC>().goldTextMesh.text);
        Assert.Contains("[audio] Player one-shot coin", output);
        Assert.Empty(Run.Named("Gold"));
    }

    [Fact]
    public void HeartPickupGrowsAndGivesAHeart()
    {
        Run.Level(1, "wait 0.5");
        PowerupHeart heart = Run.Find<PowerupHeart>();
        Assert.Equal(0.5f, heart.bottom.position.y, 3);
        // Half a second in, the heart is between 0.4 and 0.6 of bigScale; 0.6 s later it is full
        // size.
        Assert.InRange(heart.bottom.localScale.x, heart.bigScale * 0.4f, heart.bigScale * 0.6f);
        Run.Commands("wait 0.6");
        Assert.Equal(heart.bigScale, heart.bottom.localScale.x);
        // The pointer at the left edge walks the player onto the heart, taking hearts from 3 to 4.
        string output = Run.Commands("mouse 0 250", "wait 2");
        Assert.Equal(4, Player.hearts);
        Assert.Contains("[audio] Player one-shot heart", output);
        Assert.Null(Run.Find<PowerupHeart>());
    }

    [Fact]
    public void HeartMeterShrinksAndRegrowsHolders()
    {
        Run.Level(1, "wait 0.1");
        // At 2.5 hearts the third holder plays heartDestroy and its image is hidden while the
        // second stays; back at 3 the image returns and the holder plays heartGrow.
        Player.hearts = 2.5f;
        Run.Commands("wait 0.02");
        Assert.Contains("playing heartDestroy", Shown("HeartHolder2"));
        Run.Commands("wait 0.4");
        Assert.False(Run.Named("HeartImage2")[0].renderer.enabled);
        Assert.True(Run.Named("HeartImage1")[0].renderer.enabled);
        Player.hearts = 3;
        Run.Commands("wait 0.02");
        Assert.True(Run.Named("HeartImage2")[0].renderer.enabled);
        Assert.Contains("playing heartGrow", Shown("HeartHolder2"));
    }

    [Fact]
    public void HurtFlashesRedThenFadesBack()
    {
        Run.Level(1, "wait 0.1");
        string output = Run.During(() => { Player.TakeDamage(1); Player.TakeDamage(1); });
        // Two hits in one step print only one "Ow!" and one hit sound, since the first hit starts
        // the invincibility that blocks the second.
        Assert.Equal("Ow! 2" + System.Environment.NewLine + "[audio] Player one-shot hit" + System.Environment.NewLine, output);
        Assert.Equal(2, Player.hearts);
        // The flash starts fully red, is partly faded 0.1 s later and is white again after 0.3 s.
        Assert.Equal(Color.red, Player.rendererList[0].material.color);
        Run.Commands("wait 0.1");
        Assert.InRange(Player.rendererList[0].material.color.a, 0.01f, 0.99f);
        Run.Commands("wait 0.2");
        Assert.Equal(Color.white, Player.rendererList[0].material.color);
    }

    [Fact]
    public void TakeDamageIgnoresHitsUntilInvincibilityIsBelowZero()
    {
        Run.Level(1, "wait 0.1");
        // 0 still blocks the hit and -0.01 lets it through, so the check is strictly below zero.
        Player.invincibilityRemaining = 0;
        Player.TakeDamage(1);
        Assert.Equal(3, Player.hearts);
        Player.invincibilityRemaining = -0.01f;
        Player.TakeDamage(1);
        Assert.Equal(2, Player.hearts);
    }

    [Fact]
    public void DeathReloadsTheLevelAfterTheCountdown()
    {
        Run.Level(1, "wait 0.1");
        Player_PC player = Player;
        player.hearts = 1;
        player.TakeDamage(1);
        Assert.True(player.dead);
        Run.Commands("wait 1.4");
        // The same player still exists 1.4 s after dying; 0.2 s later the level has been reloaded
        // with a new player at 3 hearts.
        Assert.Same(player, Player);
        Run.Commands("wait 0.2");
        Assert.NotSame(player, Player);
        Assert.Equal(3, Player.hearts);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void FollowCameraKeepsItsDistanceHeightAndHud()
    {
        string output = Run.Level(1, "mouse 400 600", "wait 2");
        Assert.Contains("[audio] MainCamera play theme", output);
        Transform camera = Camera.main.transform;
        // With the pointer at the top edge the camera sits maxDistance from the player, flat, at
        // height 9; at the bottom edge it closes to minDistance.
        Assert.Equal(Run.Find<FollowCam_PC>().maxDistance, Flat(camera.position, Player.transform.position), 2);
        Assert.Equal(9, camera.position.y, 3);
        Run.Commands("mouse 400 0", "wait 2");
        Assert.Equal(Run.Find<FollowCam_PC>().minDistance, Flat(camera.position, Player.transform.position), 1);
        Assert.Contains("Using 16:9 aspect", Run.Commands("size 1600 900", "wait 0.02"));
        FollowCam_PC follow = Run.Find<FollowCam_PC>();
        Assert.True((follow.hudParentTransform.position - follow.gtParent169.position).magnitude < 0.01f);
        // Screen is static, so the resolution is put back to 800 by 600 for the tests that follow.
        Screen.SetResolution(800, 600, false);
    }

    [Fact]
    public void HudBlendsBetweenTheAnchorsOfItsAspectBracket()
    {
        Run.Level(1, "wait 0.02");
        FollowCam_PC follow = Run.Find<FollowCam_PC>();
        // 875 by 1000 is aspect 0.875, halfway between 1:2 (0.5) and 5:4 (1.25), so the HUD sits
        // halfway between those anchors; the other sizes match their bracket's aspect exactly and
        // blend 0.
        foreach (var (width, height, line, from, to, blend) in new[] {
            (400, 800, "Using 1:2 aspect", follow.gtParent12, follow.gtParent12, 0f),
            (875, 1000, "Using 5:4 aspect", follow.gtParent54, follow.gtParent12, 0.5f),
            (1000, 800, "Using 5:4 aspect", follow.gtParent54, follow.gtParent12, 0f),
            (1600, 1000, "Using 16:10 aspect", follow.gtParent1610, follow.gtParent32, 0f),
            (5000, 1000, "Using 5:1 aspect", follow.gtParent51, follow.gtParent169, 0f) })
        {
            Assert.Contains(line, Run.Commands("size " + width + " " + height, "wait 0.02"));
            Vector3 at = Vector3.Lerp(from.position, to.position, blend);
            Assert.True((follow.hudParentTransform.position - at).magnitude < 0.01f, line + " " + width + "x" + height);
        }
        Screen.SetResolution(800, 600, false);
    }

    [Fact]
    public void EscapeGoesToTheMenuAndThenQuits()
    {
        // The first Escape goes from level 1 to the menu; a second one in the menu ends the run.
        Run.Level(1, "wait 0.1", "key escape", "wait 0.02");
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(Run.Find<Menu>());
        Run.Commands("key escape", "wait 0.02");
        Assert.False(Engine.running);
    }
}
