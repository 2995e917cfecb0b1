/*
 * Runs a six-question arithmetic quiz: each question draws two operands and an operator, shows the
 * equation, and puts the right answer on one of two buttons at random and a random number on the
 * other. A button handler passes its label to CheckAnswer, which compares the text with the
 * answer, counts right and wrong replies, and either ends the quiz through the shared gameplay
 * handler or shows a one-second alert and moves on via ChangeQuestion. The counters are reset only
 * in Start, and TotalQuestions counts questions generated, not answered.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class QuizScreenHandler : MonoBehaviour
{
    // Public
    public Text EquationText;
    public Text RightAnwerByUserText, WrongAnswerByUserText;
    public Button Option1, Option2;
    public GameObject AlertRight, AlertWrong, QuestionPanel;
    public GameObject mQuizScreen;

    // private
    private int mOperand1, mOperand2, mOperator, mAnswer;
    private GameObject WrongRef, RightRef;
    private int RightAnswerCount, WrongAnswerCount, TotalQuestions;

    enum Operators
    {
        Plus, Minus, Multiply 
    }

    void Start()
    {
        RightAnswerCount = 0;
        WrongAnswerCount = 0;
        TotalQuestions = 0;     
        GenerateNewEquation();
    }

    // Generate New equation
    public void GenerateNewEquation()
    {
        // Random.Range with ints excludes its upper bound, so both operands fall in 1..19.
        mOperand1 = Random.Range(1, 20);
        mOperand2 = Random.Range(1, 20);

        // Redrawing until the second operand is not larger keeps subtraction results at zero or
        // above; for example, 7 and 12 is redrawn until the second operand is 7 or less.
        while(mOperand2 > mOperand1)
        {
            mOperand2 = Random.Range(1, 20);
        }

        // Values 1..99 modulo 3 give 0, 1 or 2, which match the Operators order Plus, Minus,
        // Multiply.
        mOperator = Random.Range(1, 100) % 3;
        EquationText.text = BuildEquation();
        CalculateRightAnswer();
        SetOptions();
        TotalQuestions++;
    }

    string BuildEquation()
    {
        return string.Format(" {0} {1} {2} = ?", mOperand1, GetSymbol(), mOperand2);
    }
    char GetSymbol()
    {
        if(mOperator == (int)Operators.Plus)
        {
            return '+';
        }
        if(mOperator == (int)Operators.Minus)
        {
            return '-';
        }
        return 'x';
    }
    void CalculateRightAnswer()
    {
        if(mOperator == (int)Operators.Plus)
        {
            mAnswer = mOperand1 + mOperand2;
        }
        else if(mOperator == (int)Operators.Minus)
        {
            mAnswer = mOperand1 - mOperand2;
        }
        else if(mOperator == (int)Operators.Multiply)
        {
            // The largest possible product is 19 x 19 = 361.
            mAnswer = mOperand1  * mOperand2;
        }
    }

    void SetOptions()
    {
       // 50 of the 99 possible values are odd, so the right answer lands on Option1 slightly more
       // than half the time.
       if(Random.Range(1, 100) % 2 == 1)
       {
            Option1.transform.GetChild(0).GetComponent<Text>().text = mAnswer.ToString();
            Option2.transform.GetChild(0).GetComponent<Text>().text = Random.Range(1, 50).ToString();
            RightRef = Option1.gameObject;
            WrongRef = Option2.gameObject;
       }
       else
       {
            Option2.transform.GetChild(0).GetComponent<Text>().text = mAnswer.ToString();
            Option1.transform.GetChild(0).GetComponent<Text>().text = Random.Range(1, 50).ToString();
            RightRef = Option2.gameObject;
            WrongRef = Option1.gameObject;
        }
    }

    /// <summary>
    /// Compares the clicked button's label with the answer's decimal string; the labels come from
    /// SetOptions, so both sides are plain integers.
    /// </summary>
    public void CheckAnswer(Text value)
    {
        if(value.text.Equals(mAnswer.ToString()))
        {
            RightAnswerCount++;     
            // Start generates question 1, so this holds from the sixth question on, whether
            // earlier ones were answered right or wrong; a right answer there completes the level
            // and hides the quiz.
            if (TotalQuestions >= 6)
            {
                StartCoroutine(Gameplay_Script_Handler.gsh.initFadeToBlack(1f));
                Gameplay_Script_Handler.gsh.level_complete_dailoug(3f);
                mQuizScreen.SetActive(false);
            }
            else
            {
                StartCoroutine(ChangeQuestion(1));
            }
        }
        else
        {
            WrongAnswerCount++;
            // A second wrong answer fails the level at once, whatever the number of right answers.
            if (WrongAnswerCount == 2)
            {
                StartCoroutine(Gameplay_Script_Handler.gsh.initFadeToBlack(1f));
                Gameplay_Script_Handler.gsh.level_fail_dailoug();
                mQuizScreen.SetActive(false);
            }
            else
            {
                StartCoroutine(ChangeQuestion(0));
            }
         
        }
    }

    /// <summary>
    /// A value of 1 shows the right alert, and 0 shows the wrong alert with a vibration; both hide
    /// the question panel for one second, generate the next question and refresh the score text.
    /// </summary>
    IEnumerator ChangeQuestion(int value)
    {
        if(value == 1)
        {
            QuestionPanel.SetActive(false);
            AlertRight.SetActive(true);
            yield return new WaitForSeconds(1);
            AlertRight.SetActive(false);
            GenerateNewEquation();
            UpdateAnswerByUserText();
            QuestionPanel.SetActive(true);
        }

        if (value == 0)
        {
            QuestionPanel.SetActive(false);
            AlertWrong.SetActive(true);
            Handheld.Vibrate();
            yield return new WaitForSeconds(1);
            AlertWrong.SetActive(false);
            UpdateAnswerByUserText();
            GenerateNewEquation();
            QuestionPanel.SetActive(true);
        }
    }

    void UpdateAnswerByUserText()
    {
        // Both counts are shown out of 6 to match the six-question limit in CheckAnswer.
        RightAnwerByUserText.text = string.Format("RIGHT ANSWERS {0}/6", RightAnswerCount);
        WrongAnswerByUserText.text = string.Format("WRONG ANSWERS {0}/6",WrongAnswerCount);
    }
}
