/*
 * Opens the book from a clickable cube. A click plays the cube's position, rotation and scale
 * tweens, and showRealBook then activates Book, either jumping to autoToPage or opening normally,
 * and hides the cube. Start registers the cube with the BookManager.
 */
using UnityEngine;

public class BookCubeClick : MonoBehaviour {

	public GameObject Book;
	public int autoToPage;
	private BookManager bookManager;

	public bool isCloseing = false;
	// Use this for initialization
	void Start () {

		bookManager = Book.GetComponent<BookManager>();
		bookManager.bookCube = gameObject;
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnClick()
    {
        if (Book == null)
        {
            return;
        }
        // A click always opens normally, since showRealBook only jumps when autoToPage is above
        // zero.
        autoToPage = 0;
        showBook(true);
    }



	public void showBook(bool show){
        // Play(true) runs the tweens forward and Play(false) runs them back.
        UITweener tweener = gameObject.GetComponent<TweenPosition>();
        tweener.Play(show);
        UITweener rotation = gameObject.GetComponent<TweenRotation>();
        rotation.Play(show);
        UITweener scale = gameObject.GetComponent<TweenScale>();
        scale.Play(show);

    }

    public void showRealBook()
    {
        if (Book == null)
        {
            return;
        }
        // When isCloseing is set, one call is skipped and the flag is cleared.
        if (isCloseing) {
			isCloseing = false;
			return;	
		}
        Book.SetActive(true);
        if (autoToPage > 0)
        {
            bookManager.goToPage(autoToPage);
            // Cleared after the jump so a later open starts normally.
            autoToPage = 0;
        }
        else
        {
            bookManager.open();
        }
        gameObject.SetActive(false);
    }
}
