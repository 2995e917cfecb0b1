/*
 * Steps through the handler's tutorial story one message per call. The test checks that each call
 * shows the matching character picture and tutorial step, opens the introduction dialog after
 * about 4 s and types the message into its text.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : World
{
    [Fact]
    public void EachCallShowsTheNextPictureStepAndTypedMessage()
    {
        // The private static message counter outlives scene loads, so it is reset to 0 by
        // reflection first.
        typeof(Gameplay_Script_Handler).GetField("countOfIntroMsg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        var gsh = Play(1);
        var text = gsh.IntroductionDialog.transform.GetChild(1).GetChild(0).GetComponent<Text>();
        for (int message = 0; message < 2; message++)
        {
            gsh.TutorialStory();
            Assert.True(gsh.charactersImages.transform.GetChild(message).gameObject.activeSelf);
            Assert.True(gsh.tutorial.transform.GetChild(message).gameObject.activeSelf);
            Host.Run(3.9f);
            // At 3.9 s, not even the message's first character has been typed.
            Assert.NotEqual(gsh.TutorialText[message][0], text.text?[0]);
            Host.Run(0.2f);
            Assert.True(gsh.IntroductionDialog.activeSelf);
            // At this point the OK button is hidden only for the first message.
            Assert.Equal(message == 1, gsh.IntroductionDialogOkBtn.activeSelf);
            // The full message is typed within 2 s, and the OK button shows 0.1 s later.
            Assert.True(Host.RunUntil(() => text.text == gsh.TutorialText[message], 2f));
            Host.Run(0.1f);
            Assert.True(gsh.IntroductionDialogOkBtn.activeSelf);
        }
    }
}
