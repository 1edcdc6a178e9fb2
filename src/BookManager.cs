/*
 * Fades the book's pages by driving the MegaBook's bookalpha toward targetAlpha each frame, and
 * lets page buttons raise or lower that target one step of fadeOfEveryPage per page. Start has to
 * run before any button method, because it sets the step size and looks up btnOk and the control
 * container. close sets the target to zero and raises isCloseing. Update then finishes the close
 * once the alpha has dropped below 0.2: it shows the cube again and hides the book.
 */
using UnityEngine;

public class BookManager : MonoBehaviour {
	public GameObject Book;
	private bool showBook = false;
	private int pageCount = 20;
	
	// 每翻一页，需要调整的贴图alpha
	public float fadeOfEveryPage = 0;

	//也用这一个当点击关闭按钮时，书的Cube
	public GameObject bookCube;

	//根据每页的书的大小修改
	public float targetAlpha;
	public float currenAlpha;
	
	private int currentPage = 0;
	private bool isCloseing = false;
	/**
	*记录本书有多少页
	*/
	private int book1Page = 20;
	public int maxPage = 1;
	//图片之间的速度
	public float speed = 2;

	GameObject btnOk;
	
	/**
	*记录需要关闭的bookControlContainer
	*因为有3本书公用一个btnOk按钮
	*/
	GameObject bookControlContainer;
	void Start () {
		maxPage = book1Page;
		
		// The step is derived from the MegaBook page list. For example, 36 pages give 36/2+2 = 20,
		// and 100f/20 gives a fadeOfEveryPage of 5.
		pageCount = (Book.GetComponent("MegaBook") as MegaBook).pages.Count/2+2;
		fadeOfEveryPage = 100f/pageCount;
		Time.timeScale = 1;

		SuccessController.currentBook = Book;
		Book.SetActive(false);
		
		btnOk = GameObject.Find("BookInterface/BtnOK");
		bookControlContainer = GameObject.Find("BookControlContainer_" + this.gameObject.name);
		if(bookControlContainer != null)
			bookControlContainer.SetActive(false);

	}

	void Update () {
		currenAlpha = iTween.FloatUpdate(currenAlpha,targetAlpha,speed);
		(Book.GetComponent("MegaBook") as MegaBook).bookalpha = currenAlpha;
		
		
		// The close finishes only after the fade is nearly done, and clearing isCloseing makes it
		// run once.
		if(isCloseing == true && currenAlpha <0.2) {
			bookCube.SetActive(true);
			BookCubeClick cubeScript = bookCube.GetComponent(typeof(BookCubeClick)) as BookCubeClick;
			cubeScript.isCloseing = true;
			cubeScript.showBook(false);
			
			isCloseing = false;
			Book.SetActive(false);
			return;
		}
		
	}

	#region 按钮事件
	// Opens the book as open does, then at page p with the alpha that p page steps give.
	public void goToPage(int p) {
		open();
		currentPage = p;
		targetAlpha = fadeOfEveryPage * p;
	}

	public void nextPage() {
		// With maxPage 20, page 10 gives 19, so the book still advances to 11. At page 11 the
		// value is 21, which stops further forward turns.
		if(currentPage * 2 - 1 >= maxPage)
		{
			return;
		}
		
		currentPage ++;
		speed = 2;
		Time.timeScale = 1;
		targetAlpha += fadeOfEveryPage;
	}
	
	public void lastPage()
	{
		// Going back from the first page closes the book instead of reaching page 0.
		if(currentPage == 1) {
			close();
			return;
		}
		
		currentPage --;
		if(currentPage < 0) { 
			currentPage =0;
		}
			
		speed = 4;
		Time.timeScale = 1;
		targetAlpha -= fadeOfEveryPage;
		if(targetAlpha < 0 ) {
			targetAlpha = 0;
		}
		
	}
	
	public void open()
	{
		currentPage = 1;
		Time.timeScale = 1;
		targetAlpha = fadeOfEveryPage;
		
		btnOk.SetActive(false);
		bookControlContainer.SetActive(true);
	}
	public void close()
	{
		isCloseing = true;
		
		// The fade speed grows with how deep the reader is, so page 5 closes at speed 10.
		speed = 2 * currentPage;
		Time.timeScale = 1;
		targetAlpha = 0;
		
		btnOk.SetActive(true);
		bookControlContainer.SetActive(false);
	}

	#endregion
}
