/*
 * Plays the gameplay quiz screen, which is built by hand in the constructor with its equation,
 * score texts, two option buttons with child labels, alerts and a question panel. One frame is
 * then run so the first equation is posted. Answer reads the displayed equation, and each test
 * passes a label to CheckAnswer. The tests then check the score texts, the hidden screen and the
 * complete or fail dialog that follows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuizTests : World
{
    readonly Gameplay_Script_Handler gsh;
    readonly QuizScreenHandler quiz;
    readonly Text[] labels = new Text[2];

    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts from a fresh day-1 scene with
    /// a new quiz.
    /// </summary>
    public QuizTests()
    {
        gsh = Play(1);
        var screen = Node("QuizScreen", gsh.gameObject);
        quiz = screen.AddComponent<QuizScreenHandler>();
        quiz.mQuizScreen = screen;
        quiz.EquationText = Node("Equation", screen).AddComponent<Text>();
        quiz.RightAnwerByUserText = Node("Right", screen).AddComponent<Text>();
        quiz.WrongAnswerByUserText = Node("Wrong", screen).AddComponent<Text>();
        quiz.Option1 = Node("Option1", screen).AddComponent<Button>();
        quiz.Option2 = Node("Option2", screen).AddComponent<Button>();
        labels[0] = Node("Label", quiz.Option1.gameObject).AddComponent<Text>();
        labels[1] = Node("Label", quiz.Option2.gameObject).AddComponent<Text>();
        quiz.AlertRight = Node("AlertRight", screen);
        quiz.AlertWrong = Node("AlertWrong", screen);
        quiz.QuestionPanel = Node("Question", screen);
        Host.Frame();
    }

    /// <summary>The shown equation's answer, checked against its rule: b no larger than a.</summary>
    string Answer()
    {
        // The text is " a op b = ?". Splitting on spaces leaves an empty part 0, the operands in
        // parts 1 and 3, and the operator in part 2. For example, " 7 - 3 = ?" returns "4". Any
        // operator other than + or - is treated as multiplication.
        var parts = quiz.EquationText.text.Split(' ');
        Assert.Equal(" ", quiz.EquationText.text.Substring(0, 1));
        Assert.Equal("= ?", parts[4] + " " + parts[5]);
        int a = int.Parse(parts[1]), b = int.Parse(parts[3]);
        Assert.True(b <= a);
        return (parts[2] == "+" ? a + b : parts[2] == "-" ? a - b : a * b).ToString();
    }

    [Fact]
    public void SixRightAnswersCompleteTheQuiz()
    {
        for (int right = 1; right <= 6; right++)
        {
            string answer = Answer();
            // The label is picked by its text, so one of the two options must carry the answer.
            quiz.CheckAnswer(labels.First(l => l.text == answer));
            // The sixth right answer ends the quiz, so the loop skips the 1.1 s wait that lets the
            // score text update.
            if (right == 6) break;
            Host.Run(1.1f);
            Assert.Equal("RIGHT ANSWERS " + right + "/6", quiz.RightAnwerByUserText.text);
            Assert.False(gsh.level_complete.activeSelf);
        }
        Assert.False(quiz.mQuizScreen.activeSelf);
        // The quiz screen is hidden at once, and the complete dialog follows about 3 s later.
        Host.Run(3.1f);
        Assert.True(gsh.level_complete.activeSelf);
    }

    [Fact]
    public void TheSecondWrongAnswerFails()
    {
        // A text outside both options, holding "-1", is used as a wrong answer.
        var wrong = Node("NoAnswer", gsh.gameObject).AddComponent<Text>();
        wrong.text = "-1";
        quiz.CheckAnswer(wrong);
        Host.Run(1.1f);
        Assert.Equal("WRONG ANSWERS 1/6", quiz.WrongAnswerByUserText.text);
        Assert.False(gsh.level_fail.activeSelf);
        // The second wrong answer fails the level at once and hides the screen, without the 1.1 s
        // delay.
        quiz.CheckAnswer(wrong);
        Assert.True(gsh.level_fail.activeSelf);
        Assert.False(quiz.mQuizScreen.activeSelf);
    }
}
