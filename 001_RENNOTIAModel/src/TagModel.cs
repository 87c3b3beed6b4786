namespace RENNOTIA.Model
{
    /// <summary>
    /// What a tree node stands for: the kind of item and its uuid. Views put it in TreeNode.Tag.
    /// </summary>
    public class TagModel
    {
        public MelrorixType Stype { get; set; }

        public string Id { get; set; }

        public string UUID { get; set; }
    }
}
