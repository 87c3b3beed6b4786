namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// A stored material row, as the repositories and the list models read it.
    /// </summary>
    public interface IMaterialEntity : IEntity
    {
        long Id { get; set; }

        MelrorixEnum.OnlineType Tag { get; set; }

        MelrorixEnum.StatusAll Status { get; set; }

        MelrorixEnum.ErrorCode LocalState { get; set; }

        bool Pause { get; set; }

        string Name { get; }
    }
}
