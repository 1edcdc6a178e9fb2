/*
 * Builds a 6 by 7 calendar grid of 42 cells under CellContainer in Start, scaling each label and
 * sprite by GameMainUtil.GameScale. showMonth then hides the leading blank cells and the cells
 * after the last day by scaling them to zero. It numbers the remaining cells and picks a star
 * sprite for each from GameMainUtil.recordMap, keyed by "yyyy-MM-dd". showToday, showNextMonth and
 * showPreMonth update cyear and cmonth and redraw, and they need Start to have filled cells and
 * monthLabel first.
 */
using System;
using UnityEngine;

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
		// Six weeks of seven days covers any month, since at most 6 blanks plus 31 days make 37
		// cells.
		this.cells = new GameObject[42];
		GameObject monthObject = GameObject.Find("CalendarInterface/LabelMonth");
		this.monthLabel = monthObject.GetComponent<UILabel>();
		monthObject.transform.localPosition = monthObject.transform.localPosition * GameMainUtil.GameScale;
		this.monthLabel.fontSize = (int)(this.monthLabel.fontSize * GameMainUtil.GameScale);
		this.monthLabel.width = (int)(this.monthLabel.width * GameMainUtil.GameScale);
		this.monthLabel.height = (int)(this.monthLabel.height * GameMainUtil.GameScale);
		// Scales the seven weekday header labels, Day1 to Day7.
		for (int i = 1; i < 8; i++)
		{
			GameObject dayObject = GameObject.Find("CalendarInterface/Day" + i);
			UILabel dayLabel = dayObject.GetComponent<UILabel>();
			dayObject.transform.localPosition = dayObject.transform.localPosition * GameMainUtil.GameScale;
			dayLabel.fontSize = (int)(dayLabel.fontSize * GameMainUtil.GameScale);
			dayLabel.height = (int)(dayLabel.height * GameMainUtil.GameScale);
		}
		int cellNumber = 1;
		for (int i = 1; i < 7; i++)
		{
			for (int j = 1; j < 8; j++)
			{
				GameObject cell = UnityEngine.Object.Instantiate(this.cellPrefab, Vector3.zero, this.transform.rotation) as GameObject;
				cell.transform.parent = this.container.transform;
				// Before scaling, the columns run from -405 to 405 in steps of 135 and the rows
				// from 200 down to -400 in steps of 120.
				cell.transform.localPosition = new Vector3(-405 + (j - 1) * 135, 200 - (i - 1) * 120, 0f) * GameMainUtil.GameScale;
				// Scale is reset to one after parenting, because showMonth hides and shows cells
				// by switching between zero and one scale.
				cell.transform.localScale = Vector3.one;
				cell.name = "Cell" + cellNumber;
				UISprite cellSprite = cell.GetComponent<UISprite>();
				cellSprite.width = (int)(cellSprite.width * GameMainUtil.GameScale);
				cellSprite.height = (int)(cellSprite.height * GameMainUtil.GameScale);
				// The lookup by path depends on the unique name "Cell" + cellNumber set just above.
				UISprite starSprite = GameObject.Find("CellContainer/Cell" + cellNumber + "/Sprite").GetComponent<UISprite>();
				starSprite.width = (int)(starSprite.width * GameMainUtil.GameScale);
				starSprite.height = (int)(starSprite.height * GameMainUtil.GameScale);
				GameObject labelObject = GameObject.Find("CellContainer/Cell" + cellNumber + "/Label");
				labelObject.transform.localPosition = labelObject.transform.localPosition * GameMainUtil.GameScale;
				UILabel cellLabel = labelObject.GetComponent<UILabel>();
				cellLabel.fontSize = (int)(cellLabel.fontSize * GameMainUtil.GameScale);
				cellLabel.height = (int)(cellLabel.height * GameMainUtil.GameScale);
				// Row-major storage: cell (row i, column j) sits at index (i - 1) * 7 + (j - 1),
				// so Cell1 is top-left.
				this.cells[cellNumber - 1] = cell;
				cellNumber++;
			}
		}
		this.showToday();
	}

	public bool isShowToday()
	{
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
		// The DateTime constructor throws ArgumentOutOfRangeException for a month outside 1 to 12.
		System.DateTime dateTime = new System.DateTime(year, month, 1);
		// Sunday is the first column. blankCells is the count of blank leading cells, 0 for Sunday
		// up to 6 for Saturday.
		string dayOfWeek = dateTime.DayOfWeek.ToString();
		int blankCells = 0;
		switch (dayOfWeek)
		{
		case "Saturday":
			blankCells = 6;
			break;
		case "Sunday":
			blankCells = 0;
			break;
		case "Monday":
			blankCells = 1;
			break;
		case "Tuesday":
			blankCells = 2;
			break;
		case "Wednesday":
			blankCells = 3;
			break;
		case "Thursday":
			blankCells = 4;
			break;
		case "Friday":
			blankCells = 5;
			break;
		}
		int daysOfMonth = this.getDaysOfMonth(year, month);
		// Example: a 30-day month starting on Wednesday hides cells 0-2, shows days 1-30 in cells
		// 3-32, and hides cells 33-41.
		int shownCells = blankCells + daysOfMonth;
		for (int i = 0; i < 42; i++)
		{
			GameObject cell = this.cells[i];
			if (i < blankCells)
			{
				cell.transform.localScale = Vector3.zero;
			}
			else if (i < shownCells)
			{
				cell.transform.localScale = Vector3.one;
				GameObject labelObject = GameObject.Find("CellContainer/Cell" + (i + 1) + "/Label");
				UILabel label = labelObject.GetComponent<UILabel>();
				int day = i - blankCells + 1;
				label.text = day + string.Empty;
				// Month and day are zero-padded, so month 3 and day 7 end the key with -03-07 to
				// match the recordMap keys.
				string dateKey = string.Concat(new object[]
				{
					year,
					"-",
					(month <= 9) ? ("0" + month) : (string.Empty + month),
					"-",
					(day <= 9) ? ("0" + day) : (string.Empty + day)
				});
				string name = "CellContainer/Cell" + (i + 1) + "/Sprite";
				UISprite sprite = GameObject.Find(name).GetComponent<UISprite>();
				// A count of 1 shows a half star, more than 1 a full star, and 0 or no entry an
				// empty star; a negative count leaves the previous sprite name in place.
				if (GameMainUtil.recordMap.ContainsKey(dateKey))
				{
					// The value is parsed from its string form, so a non-integer entry makes
					// int.Parse throw FormatException.
					int count = int.Parse(GameMainUtil.recordMap[dateKey].ToString());
					if (count == 1)
					{
						sprite.spriteName = "starhalf";
					}
					else if (count > 1)
					{
						sprite.spriteName = "starfull";
					}
					else if (count == 0)
					{
						sprite.spriteName = "starempty";
					}
				}
				else
				{
					sprite.spriteName = "starempty";
				}
			}
			else
			{
				cell.transform.localScale = Vector3.zero;
			}
		}
	}

	public void showNextMonth()
	{
		System.DateTime dateTime = new System.DateTime(this.cyear, this.cmonth, 1);
		// AddMonths carries the year over, so moving on from December gives January of the next
		// year.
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

	private int getDaysOfMonth(int year, int month)
	{
		System.DateTime firstDay = new System.DateTime(year, month, 1);
		System.DateTime nextMonth = firstDay.AddMonths(1);
		// Subtracts day-of-year numbers: in a non-leap year, 1 December (335) minus 1 November
		// (305) gives 30. For December the next month starts a new year (1 - 335 = -334), so
		// December is set to 31 instead.
		int days = nextMonth.DayOfYear - firstDay.DayOfYear;
		if (month == 12)
		{
			days = 31;
		}
		MonoBehaviour.print(string.Concat(new object[]
		{
			year,
			"年",
			month,
			"月有",
			days,
			"天"
		}));
		return days;
	}

	private void Update()
	{
	}
}
