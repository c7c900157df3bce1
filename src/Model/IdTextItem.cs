namespace winreg.Model
{
    /// <summary>
    /// A ComboBox item: the value (SelectedValuePath "Id") and the text shown (DisplayMemberPath "Text").
    /// </summary>
    public class IdTextItem<TId, TText>
    {
        public TId Id { get; set; }
        public TText Text { get; set; }

        public IdTextItem(TId id, TText text)
        {
            Id = id;
            Text = text;
        }
    }
}
