using System;
using UnityEngine;

/// <summary>
/// A 6×7 month grid. Each day shows a star from GameMainUtil.recordMap.
/// </summary>
public class CalendarCellController : MonoBehaviour
{
	public GameObject cellPrefab;

	private GameObject container;

	private GameObject[] cells;

	private UILabel monthLabel;

	private int cyear;

	private int cmonth;

	private void Start()
	{
		this.cyear = System.DateTime.Now.Year;
		this.cmonth = System.DateTime.Now.Month;
		this.container = GameObject.Find("CellContainer");
		// 42 cells are six weeks, enough for a 31-day month that starts on Saturday (6 + 31 = 37
		// cells).
		this.cells = new GameObject[42];
		GameObject gameObject = GameObject.Find("CalendarInterface/LabelMonth");
		this.monthLabel = gameObject.GetComponent<UILabel>();
		gameObject.transform.localPosition = gameObject.transform.localPosition * GameMainUtil.GameScale;
		this.monthLabel.fontSize = (int)((float)this.monthLabel.fontSize * GameMainUtil.GameScale);
		this.monthLabel.width = (int)((float)this.monthLabel.width * GameMainUtil.GameScale);
		this.monthLabel.height = (int)((float)this.monthLabel.height * GameMainUtil.GameScale);
		for (int i = 1; i < 8; i++)
		{
			GameObject gameObject2 = GameObject.Find("CalendarInterface/Day" + i);
			UILabel component = gameObject2.GetComponent<UILabel>();
			gameObject2.transform.localPosition = gameObject2.transform.localPosition * GameMainUtil.GameScale;
			component.fontSize = (int)((float)component.fontSize * GameMainUtil.GameScale);
			component.height = (int)((float)component.height * GameMainUtil.GameScale);
		}
		int num = 1;
		for (int i = 1; i < 7; i++)
		{
			for (int j = 1; j < 8; j++)
			{
				GameObject gameObject3 = UnityEngine.Object.Instantiate(this.cellPrefab, Vector3.zero, this.transform.rotation) as GameObject;
				gameObject3.transform.parent = this.container.transform;
				// Columns step 135 from -405 and rows step 120 from 200, before scaling. The first
				// cell is at (-405, 200) and the last at (405, -400).
				gameObject3.transform.localPosition = new Vector3((float)(-405 + (j - 1) * 135), (float)(200 - (i - 1) * 120), 0f) * GameMainUtil.GameScale;
				gameObject3.transform.localScale = Vector3.one;
				gameObject3.name = "Cell" + num;
				UISprite component2 = gameObject3.GetComponent<UISprite>();
				component2.width = (int)((float)component2.width * GameMainUtil.GameScale);
				component2.height = (int)((float)component2.height * GameMainUtil.GameScale);
				// The lookup by path depends on the unique name "Cell" + num set just above.
				UISprite component3 = GameObject.Find("CellContainer/Cell" + num + "/Sprite").GetComponent<UISprite>();
				component3.width = (int)((float)component3.width * GameMainUtil.GameScale);
				component3.height = (int)((float)component3.height * GameMainUtil.GameScale);
				GameObject gameObject4 = GameObject.Find("CellContainer/Cell" + num + "/Label");
				gameObject4.transform.localPosition = gameObject4.transform.localPosition * GameMainUtil.GameScale;
				UILabel component4 = gameObject4.GetComponent<UILabel>();
				component4.fontSize = (int)((float)component4.fontSize * GameMainUtil.GameScale);
				component4.height = (int)((float)component4.height * GameMainUtil.GameScale);
				this.cells[num - 1] = gameObject3;
				num++;
			}
		}
		this.showToday();
	}

	public bool isShowToday()
	{
		// True only when the shown month is the current month.
		return this.cyear == System.DateTime.Now.Year && this.cmonth == System.DateTime.Now.Month;
	}

	public void showToday()
	{
		this.cyear = System.DateTime.Now.Year;
		this.cmonth = System.DateTime.Now.Month;
		this.showMonth(this.cyear, this.cmonth);
	}

	public void showMonth(int year, int month)
	{
		this.cyear = year;
		this.cmonth = month;
		this.monthLabel.text = this.cyear + "年" + this.cmonth + "月";
		System.DateTime dateTime = new System.DateTime(year, month, 1);
		// Sunday is the first column. num is the count of blank leading cells, 0 for Sunday up to
		// 6 for Saturday.
		string text = dateTime.DayOfWeek.ToString();
		int num = 0;
		switch (text)
		{
		case "Saturday":
			num = 6;
			break;
		case "Sunday":
			num = 0;
			break;
		case "Monday":
			num = 1;
			break;
		case "Tuesday":
			num = 2;
			break;
		case "Wednesday":
			num = 3;
			break;
		case "Thursday":
			num = 4;
			break;
		case "Friday":
			num = 5;
			break;
		}
		int daysOfMonth = this.getDaysOfMonth(year, month);
		// A 30-day month that starts on Wednesday hides cells 0–2, shows days 1–30 in cells 3–32
		// and hides cells 33–41.
		int num3 = num + daysOfMonth;
		for (int i = 0; i < 42; i++)
		{
			GameObject gameObject = this.cells[i];
			bool flag = i < num;
			if (flag)
			{
				// Cells are hidden by zero scale, not deactivated, because GameObject.Find skips
				// inactive objects and the later path lookups would fail.
				gameObject.transform.localScale = Vector3.zero;
			}
			else
			{
				bool flag2 = i < num3;
				if (flag2)
				{
					gameObject.transform.localScale = Vector3.one;
					GameObject gameObject2 = GameObject.Find("CellContainer/Cell" + (i + 1) + "/Label");
					UILabel component = gameObject2.GetComponent<UILabel>();
					int num4 = i - num + 1;
					component.text = num4 + string.Empty;
					// The key is year-MM-dd, with month and day padded to two digits. It has to
					// match the keys in recordMap.
					string format = string.Concat(new object[]
					{
						year,
						"-",
						(month <= 9) ? ("0" + month) : (string.Empty + month),
						"-",
						(num4 <= 9) ? ("0" + num4) : (string.Empty + num4)
					});
					string name = "CellContainer/Cell" + (i + 1) + "/Sprite";
					UISprite component2 = GameObject.Find(name).GetComponent<UISprite>();
					bool flag3 = GameMainUtil.recordMap.ContainsKey(format);
					if (flag3)
					{
						// 0 gives an empty star, 1 a half star and more than 1 a full star. A
						// negative value leaves the sprite as it was. int.Parse throws if the
						// value is not numeric.
						int num5 = int.Parse(GameMainUtil.recordMap[format].ToString());
						bool flag4 = num5 == 1;
						if (flag4)
						{
							component2.spriteName = "starhalf";
						}
						else
						{
							bool flag5 = num5 > 1;
							if (flag5)
							{
								component2.spriteName = "starfull";
							}
							else
							{
								bool flag6 = num5 == 0;
								if (flag6)
								{
									component2.spriteName = "starempty";
								}
							}
						}
					}
					else
					{
						component2.spriteName = "starempty";
					}
				}
				else
				{
					gameObject.transform.localScale = Vector3.zero;
				}
			}
		}
	}

	/// <summary>
	/// AddMonths carries over into the next year, so December is followed by January of the next
	/// year. showPreMonth does the same going back.
	/// </summary>
	public void showNextMonth()
	{
		System.DateTime dateTime = new System.DateTime(this.cyear, this.cmonth, 1);
		dateTime = dateTime.AddMonths(1);
		this.cyear = dateTime.Year;
		this.cmonth = dateTime.Month;
		this.showMonth(this.cyear, this.cmonth);
	}

	public void showPreMonth()
	{
		System.DateTime dateTime = new System.DateTime(this.cyear, this.cmonth, 1);
		dateTime = dateTime.AddMonths(-1);
		this.cyear = dateTime.Year;
		this.cmonth = dateTime.Month;
		this.showMonth(this.cyear, this.cmonth);
	}

	/// <summary>
	/// Day count is the day-of-year difference to the first of the next month. A leap February
	/// gives 61 − 32 = 29.
	/// </summary>
	private int getDaysOfMonth(int year, int month)
	{
		System.DateTime dateTime = new System.DateTime(year, month, 1);
		System.DateTime dateTime2 = dateTime.AddMonths(1);
		int num = dateTime2.DayOfYear - dateTime.DayOfYear;
		// In December the next month is in the next year, so the difference would be negative. 31
		// is used instead.
		bool flag = month == 12;
		if (flag)
		{
			num = 31;
		}
		MonoBehaviour.print(string.Concat(new object[]
		{
			year,
			"年",
			month,
			"月有",
			num,
			"天"
		}));
		return num;
	}

	private void Update()
	{
	}
}
