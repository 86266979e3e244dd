/*
 * Builds singleplayer and multiplayer Sessions and runs them frame by frame with keys held, then
 * inspects players, room and high scores. The tests cover moving and jumping, a run ending on time
 * or on death, the score limit and winner screen, freeze and projectile pickups, respawning and
 * the Escape pause.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbeto;
using Xunit;

public class PlayTests : TestBase
{
    const float frame = 1f / 60;

    // Runs the session for a while with these keys held, and returns the highest the first player got.
    static float Run(Session session, float seconds, params Keys[] keys)
    {
        float top = session.players[0].position.Y;
        for (float t = 0; t < seconds; t += frame)
        {
            Hold(keys);
            session.Update(frame);
            // Screen Y grows downward, so the smallest Y seen is the highest point reached.
            top = System.Math.Min(top, session.players[0].position.Y);
        }
        return top;
    }

    [Fact]
    public void PlayerKeysMoveItAndJumpItOncePerPress()
    {
        Session session = new Session(true);
        Player player = session.players[0];
        // One second with no keys gives a resting position for the later checks to compare
        // against.
        Run(session, 1);
        Vector2 rest = player.position;

        Run(session, 0.2f, Keys.Left);
        Assert.True(player.position.X < rest.X - 40);

        // Up held for two seconds is one press: one jump, then the player stays on the ledge.
        Assert.True(Run(session, 2, Keys.Up) < rest.Y - 50);
        Assert.Equal(rest.Y, player.position.Y, 0.5f);
        // A short spell with nothing held lets the next Up count as a new press.
        Run(session, 0.1f);
        Assert.True(Run(session, 0.5f, Keys.Up) < rest.Y - 50);
    }

    [Fact]
    public void SingleplayerRunEndsOnTimeAndRecordsItsScore()
    {
        Session session = new Session(true);
        // Session only counts timeleft down once room.started is set.
        session.room.started = true;
        Player player = session.players[0];
        // The three collectibles lie under the player, and the test expects them to give a score
        // of 600 and a combo of 3.
        for (int i = 0; i < 3; i++)
            session.room.items.Add(new Item(null, player.position, Type.Collectible));
        session.timeleft = 0.5f;
        // timeleft falls below zero and is clamped to 0, so played = singleplayertimer - 0, which
        // is the time recorded.
        Run(session, 0.6f);

        Assert.True(session.finished);
        Assert.Equal(600, Config.highscores.scores[0]);
        Assert.Equal(3, Config.highscores.combos[0]);
        Assert.Equal(Config.singleplayertimer, Config.highscores.times[0]);
        // A fresh handler that loads from disk shows that CheckScore saved the new entry.
        HighScoreHandler saved = new HighScoreHandler();
        saved.LoadHighScore();
        Assert.Equal(600, saved.scores[0]);
    }

    [Fact]
    public void SingleplayerRunEndsOnDeath()
    {
        Session session = new Session(true);
        session.room.started = true;
        session.players[0].hp = 0;
        // hp 0 ends the run on the first update, after one frame has come off timeleft; the
        // recorded time is rounded to one decimal, hence the 0.1 tolerance.
        session.Update(frame);
        Assert.True(session.finished);
        Assert.Equal(Config.singleplayertimer - session.timeleft, Config.highscores.times[0], 0.1f);
    }

    [Fact]
    public void MultiplayerEndsAtTheScoreLimitAndEnterLeaves()
    {
        Config.playercount = 3;
        Session session = new Session(false);
        Assert.Equal(3, session.players.Count);
        Player player = session.players[2];
        // One point short, so picking up the collectible reaches the limit and makes player id 2
        // the winner.
        player.score = Config.scorelimit - 1;
        session.room.items.Add(new Item(null, player.position, Type.Collectible));
        session.Update(frame);
        Assert.Equal(2, session.winner);

        Hold();
        // The winner screen waits for an Enter click; a frame without it leaves finished false.
        session.Update(frame);
        Assert.False(session.finished);
        Hold(Keys.Enter);
        session.Update(frame);
        Assert.True(session.finished);
    }

    [Fact]
    public void FreezePickupFreezesEveryOtherPlayer()
    {
        Config.playercount = 3;
        Session session = new Session(false);
        session.room.items.Add(new Item(null, session.players[1].position, Type.Freeze));
        // Session gives every other player freezetimer and clears the picker's freeze flag;
        // players updated after the pickup may already have lost a frame, hence the 0.1 margin.
        session.Update(frame);
        Assert.False(session.players[1].freeze);
        Assert.Equal(0, session.players[1].freezeduration);
        Assert.True(session.players[0].freezeduration > Config.freezetimer - 0.1f);
        Assert.True(session.players[2].freezeduration > Config.freezetimer - 0.1f);

        // A frozen player does not answer its keys.
        float x = session.players[0].position.X;
        Run(session, 0.5f, Keys.Left);
        Assert.Equal(x, session.players[0].position.X);
    }

    [Fact]
    public void DeadPlayerRespawnsAfterFiveSeconds()
    {
        Session session = new Session(false);
        Player player = session.players[1];
        player.hp = 0;
        // In multiplayer hp stays 0 until about five seconds have passed, and then comes back as
        // 5.
        Run(session, 4.9f);
        Assert.Equal(0, player.hp);
        Run(session, 0.2f);
        Assert.Equal(5, player.hp);
    }

    [Fact]
    public void EscapePausesPlayUnderTheOptionsUntilReturn()
    {
        Session session = new Session(true);
        Hold(Keys.Escape);
        // While the options are open, Session returns before room.Update, so starttimer does not
        // move.
        session.Update(frame);
        Hold();
        float start = session.room.starttimer;
        Run(session, 1);
        Assert.Equal(start, session.room.starttimer);

        // In game the options are Full Screen, Mute and Return, so Up wraps to Return.
        Hold(Keys.Up);
        session.Update(frame);
        Hold(Keys.Enter);
        // Enter on Return closes the options, and the next frame runs room.Update again, which
        // lowers starttimer.
        session.Update(frame);
        Hold();
        session.Update(frame);
        Assert.True(session.room.starttimer < start);
    }

    [Fact]
    public void ProjectilePickupSendsFiveProjectilesThatHurtOthersAndNotTheShooter()
    {
        Session session = new Session(false);
        session.room.started = true;
        Player shooter = session.players[0];
        Player other = session.players[1];
        session.room.items.Add(new Item(null, shooter.position, Type.ProjectileSpawn));
        session.Update(frame);

        // The pickup spawns five projectiles, each carrying the shooter's id and colour.
        Assert.Equal(5, session.room.hazards.Count);
        Assert.All(session.room.hazards, h => Assert.Equal(shooter.id, h.id));
        Assert.All(session.room.hazards, h => Assert.Equal(shooter.animation.color, h.animation.color));

        int count = 5;
        // Nothing spawns new hazards here, so the count may only fall as projectiles hit or run
        // out their duration; by 200 frames all are gone. Their id spares the shooter, and homing
        // on the target farthest from where they were fired sends them to the other player.
        for (int i = 0; i < 200; i++)
        {
            session.Update(frame);
            Assert.True(session.room.hazards.Count <= count);
            count = session.room.hazards.Count;
        }
        Assert.Empty(session.room.hazards);
        Assert.Equal(5, shooter.hp);
        Assert.True(other.hp < 5);
    }
}
