/*
 * Shows a rising "+N" income text and removes it after a time. Show makes a Text from PlanMgr's
 * incomeItem, parents it under levelNote, places it at once and keeps it in the list. Each Update
 * ages every entry, moves it to its target's position while the target still exists, and places it
 * again. It is destroyed after life seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a rising "+N" income text.
/// </summary>
public class IncomeMgr : MonoBehaviour
{
    public static IncomeMgr Instance;

    private class Income
    {
        public Text text;
        public Transform target;
        public Vector3 pos;
        public float time;
    }

    private List<Income> incomes = new List<Income>();
    private float life = 1f;
    private float rise = 60f;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // Walks the list backward so that RemoveAt does not skip the entry after a removed one.
        for (int i = incomes.Count - 1; i >= 0; i--)
        {
            Income income = incomes[i];
            income.time += Time.deltaTime;
            if (income.time > life)
            {
                Destroy(income.text.gameObject);
                incomes.RemoveAt(i);
                continue;
            }
            // A destroyed target compares equal to null, so its text stays at the last position it
            // took.
            if (income.target != null)
            {
                income.pos = income.target.position;
            }
            Place(income);
        }
    }

    public void GetIncome(Transform t, long num, bool isDouble, bool follow = true)
    {
        // With follow false, the text stays where t was at this call and does not move with it.
        Show(follow ? t : null, t.position, num, isDouble);
    }

    public void GetIncome(Vector3 pos, int num, bool isDouble)
    {
        Show(null, pos, num, isDouble);
    }

    private void Show(Transform target, Vector3 pos, long num, bool isDouble)
    {
        Income income = new Income();
        income.text = Instantiate(PlanMgr.Instance.incomeItem).GetComponent<Text>();
        income.text.transform.SetParent(PlanMgr.Instance.levelNote);
        // A doubled income shows larger.
        income.text.transform.localScale = Vector3.one * (isDouble ? 1.5f : 1f);
        income.text.text = "+" + num.GetLongString();
        income.text.gameObject.SetActive(true);
        income.target = target;
        income.pos = pos;
        incomes.Add(income);
        Place(income);
    }

    /// <summary>
    /// Over the world point in canvas-local space, risen by the time shown.
    /// </summary>
    private void Place(Income income)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(income.pos);
        Vector2 result;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(PlanMgr.Instance.uiCanvas.transform as RectTransform, screenPos, PlanMgr.Instance.uiCanvas.worldCamera, out result);
        // The text rises at rise units per second in canvas space. For example, at time 0.5 it
        // sits 30 above the point (0.5 × 60).
        income.text.transform.localPosition = new Vector3(result.x, result.y + income.time * rise);
    }
}
