/// <summary>
/// What the level does when a help item is eaten and when its power ends.
/// </summary>
public interface ItemReaction {

	void eatHelpItem(int type);
	
	void helpItemEnds();
}
