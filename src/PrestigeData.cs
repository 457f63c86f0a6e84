/// <summary>
/// Carries one report to GamePrestige.UpdateData: a category plus the distance or amount to add,
/// cleared to None and zeros.
/// </summary>
public class PrestigeData
{
	public PrestigeCategory m_category;
	
	public float m_distance;

    public float m_amount;
    public PrestigeData()
	{
		Clear();
	}

	public void Clear()
	{
		m_category = PrestigeCategory.None;
		
		m_distance = 0;

        m_amount = 0;
    }
}
