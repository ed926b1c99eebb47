namespace BizEntity.Properties {
    public static class EditConfig {
        
        public const string AppVersion = "4.2.2.4";
    }
}
