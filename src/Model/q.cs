namespace winreg.Model
{
    /// <summary>
    /// A ComboBox item: the value (SelectedValuePath "Id") and the text shown (DisplayMemberPath "Text").
    /// </summary>
    public class q<TId, TText>
    {
        public TId Id { get; set; }
        public TText Text { get; set; }

        public q(TId id, TText text)
        {
            Id = id;
            Text = text;
        }
    }
}
