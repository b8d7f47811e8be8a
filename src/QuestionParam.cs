/*
 * Describes one kind of arithmetic question and builds a random formula string from it.
 * GenerateFormula draws one integer per NumberRange and joins them with operators that GetOperator
 * picks by operatorType and position. The copy constructor copies each range, so editing a copy
 * leaves the source untouched.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class QuestionParam
{
    public enum OperatorType
    {
        加 = 0,
        减 = 1,
        乘 = 2,
        加减 = 3,
        加减乘 = 4
    }

    public OperatorType operatorType;
    public List<NumberRange> numbers = new List<NumberRange>();
    public bool allowNegative = true;

    public QuestionParam()
    {
        allowNegative = true;
    }

    public QuestionParam(QuestionParam p)
    {
        operatorType = p.operatorType;
        numbers = new List<NumberRange>();
        foreach (var n in p.numbers)
        {
            numbers.Add(new NumberRange(n));
        }
        allowNegative = p.allowNegative;
    }

    private string GetOperator(int index)
    {
        switch (operatorType)
        {
            case OperatorType.加:
                return "+";
            case OperatorType.减:
                return "-";
            case OperatorType.乘:
                return "*";
            case OperatorType.加减:
                {
                    int roll = Random.Range(0, 100);
                    // The first operator is plus. Later ones are plus or minus with even odds,
                    // since the roll lies in 0..99.
                    if (index == 0)
                        return "+";
                    if (roll < 50) return "+"; else return "-";
                }
            case OperatorType.加减乘:
                {
                    int roll = Random.Range(0, 100);
                    // Only the first operator is a product; the rest are plus or minus.
                    if (index == 0)
                        return "*";
                    if (roll < 50) return "+"; else return "-";
                }
            default:
                return "+";
        }
    }

    public string GenerateFormula()
    {
        string formula = "";

        // Each range after the first two adds one term. With three ranges count is 1, giving three
        // numbers, and numbers needs at least two ranges.
        int count = Mathf.Max(0, numbers.Count - 2);

        string o1 = GetOperator(0);
        // The integer Random.Range excludes its upper bound, hence max + 1 so max itself can be
        // drawn.
        int num1 = Random.Range(numbers[0].min, numbers[0].max + 1);
        int num2 = Random.Range(numbers[1].min, numbers[1].max + 1);
        // Without negatives the second number is redrawn below num1, and the second range is
        // ignored. For example, num1 = 7 gives num2 in 0..6.
        if (!allowNegative)
            num2 = Random.Range(0, num1);
        formula = num1.ToString() + o1 + num2.ToString();
        for (int i = 0; i < count; i++)
        {
            o1 = GetOperator(i + 1);
            int num3 = Random.Range(numbers[i + 2].min, numbers[i + 2].max + 1);
            formula += (o1 + num3.ToString());
        }

        return formula;
    }
}

[System.Serializable]
public class NumberRange
{
    public int min;
    public int max;

    public NumberRange()
    {
        min = 1;
        max = 10;
    }

    public NumberRange(NumberRange r)
    {
        min = r.min;
        max = r.max;
    }
}
