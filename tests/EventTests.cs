/*
 * Subscribes a recorder to each of the five static events on DataCenter and EventDelegateS, raises
 * each once through its static raiser, and checks they arrive in call order with their arguments.
 */
using System.Collections.Generic;
using Xunit;

public class EventTests
{
    [Fact]
    public void TheHubsRaiseTheirEventsToSubscribers()
    {
        List<string> heard = new List<string>();
        DataCenter.ExtraPointsGainDelegate points = p => heard.Add("points " + p);
        DataCenter.GameOverDelegte over = () => heard.Add("over");
        EventDelegateS.ItemsCollectedDelegate item = p => heard.Add("item " + p);
        EventDelegateS.DeatvateCollidersdelegate collider = () => heard.Add("collider");
        EventDelegateS.DelegateGameLoss loss = () => heard.Add("loss");
        DataCenter.onPointsGain += points;
        DataCenter.onGameOver += over;
        EventDelegateS.OnItemCollected += item;
        EventDelegateS.onDeActvateCollider += collider;
        EventDelegateS.onGameLoss += loss;

        DataCenter.PointsGain(3);
        DataCenter.GameOver();
        EventDelegateS.ItemCollected(7);
        EventDelegateS.DeatvateCollider();
        EventDelegateS.GameLoss();

        // Handlers come off before the assertion so that a failure cannot leave them on the static
        // events for later tests.
        DataCenter.onPointsGain -= points;
        DataCenter.onGameOver -= over;
        EventDelegateS.OnItemCollected -= item;
        EventDelegateS.onDeActvateCollider -= collider;
        EventDelegateS.onGameLoss -= loss;
        Assert.Equal(new[] { "points 3", "over", "item 7", "collider", "loss" }, heard);
    }
}
